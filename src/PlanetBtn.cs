/*
 * Shows one planet button in the main planet list and sends a tap to the buy or upgrade popup.
 * OnEnable refreshes the label and the layered images from GameManager.planetInfoList at slotNum.
 * An unbought planet, marked by BuyChk "아니오", shows a fixed text instead of its completion
 * percent.
 */
using UnityEngine;

public class PlanetBtn : MonoBehaviour
{
    private TextData textData;

    public UILabel LabelName;
    public UILabel LabelInfo;

    public GameObject OZone;
    public GameObject Water;
    public GameObject Cloud;
    public GameObject Ground;
    public GameObject Forest;
    public GameObject Stars;

    /// <summary>
    /// Index into planetInfoList; PlanetManager assigns it from the button's hierarchy order.
    /// </summary>
    public int slotNum;

    /// <summary>
    /// Average of the four progress percents.
    /// </summary>
    public float completePer;



    private void OnEnable()
    {
        textData = GameManager.Instance.textData;
        ViewInfo();
        ViewImg();
    }

    public void ViewInfo()
    {
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];

        LabelName.text = planetInfo.name;

        if (planetInfo.BuyChk == "아니오")
        {
            LabelInfo.text = textData.Texts[52].text;
        }
        else
        {
            //%표시하는 식 -> 개발, 산소, 강수, 숲의 총 %의 합 / 4
            CalCompletePer();
            // Format "0" shows a whole number, e.g. forest 100, ground 50, ozone 30 and water 100
            // average 70 and show 70%.
            LabelInfo.text = completePer.ToString("0") + "%";
        }
    }

    public void CalCompletePer()
    {
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];

        completePer = (planetInfo.forestPer + planetInfo.groundPer + planetInfo.oZonePer + planetInfo.waterPer) / 4f;
    }

    public void ViewImg()
    {
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];

        //OZone 이미지
        //100일 때 구름 이미지 메인화면에 보여줌
        //아직 100%가 아니면 배경화면만 보임
        if (planetInfo.oZonePer == 100)
        {
            if (OZone.activeSelf == false)
            {
                OZone.SetActive(true);
            }
            if (Cloud.activeSelf == false)
            {
                Cloud.SetActive(true);
            }
        }
        else
        {
            if (OZone.activeSelf == true)
            {
                OZone.SetActive(false);
            }
            if (Cloud.activeSelf == true)
            {
                Cloud.SetActive(false);
            }
        }

        UISprite water = Water.GetComponent<UISprite>();
        // The water layer fills in proportion, e.g. waterPer 40 gives fillAmount 0.4.
        water.fillAmount = planetInfo.waterPer / 100f;

        //개발 이미지 --> UISprite Radial로 %계산하여 100%차오르는 비율대로 이미지 표시
        UISprite ground = Ground.GetComponent<UISprite>();
        // Once forest reaches 100 the ground layer is hidden entirely; before that its fill
        // follows groundPer.
        if (planetInfo.forestPer == 100)
        {
            if (Ground.activeSelf == true)
            {
                Ground.SetActive(false);
            }
        }
        else
        {
            if (Ground.activeSelf == false)
            {
                Ground.SetActive(true);
            }
            ground.fillAmount = planetInfo.groundPer / 100f;
        }

        //산림화 이미지 --> 그 밑의 개발 이미지도 모두 숨겨줘야함
        UISprite forest = Forest.GetComponent<UISprite>();
        forest.fillAmount = planetInfo.forestPer / 100f;

        // Stars show only when this average is exactly 100, which means the four percents sum to
        // 400.
        float averagePer = (planetInfo.forestPer + planetInfo.groundPer + planetInfo.oZonePer + planetInfo.waterPer) / 4f;

        //개발, 산소, 강수, 숲의 합이 100일 때 눈에 보이게 짜잔
        if (averagePer == 100)
        {
            if (Stars.activeSelf == false)
            {
                Stars.SetActive(true);
            }
        }
        else
        {
            if (Stars.activeSelf == true)
            {
                Stars.SetActive(false);
            }
        }
    }



    public void ActiveBtn()
    {
        Debug.Log("버튼의 슬롯 번호 " + slotNum);

        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];

        // An unbought planet opens the buy popup; any other BuyChk value opens the upgrade popup.
        if (planetInfo.BuyChk == "아니오")
        {
            GameManager.Instance.planetManager.ActiveBuyPop(slotNum);
        }
        else
        {
            GameManager.Instance.planetManager.ActiveUpgradePop(slotNum);
        }
    }
}
