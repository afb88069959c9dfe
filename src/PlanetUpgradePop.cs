/*
 * Shows the upgrade popup for one bought planet: its completion percent, the bought and market
 * prices with the gain or loss between them, and layered planet images. Awake gathers the
 * Slot-tagged upgrade buttons under GridSlot. OnEnable runs each time PlanetManager activates the
 * popup after setting slotNum; it points every button and the sell button at that planet and
 * unlocks the buttons whose prerequisite stat is complete. PlanetSellBtn calls BtnLockChk,
 * ViewInfo and ViewImg again after a sale.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlanetUpgradePop : MonoBehaviour
{
    private TextData textData;

    public UILabel LabelTitle;
    public UILabel LabelInfoPer;
    public UILabel LabelInfoPrice;
    public UILabel LabelInfoCal;

    public UISprite SpritePlanet;

    public GameObject OZone;
    public GameObject Water;
    public GameObject Cloud;
    public GameObject Ground;
    public GameObject Forest;

    public GameObject GridSlot;
    public GameObject BtnSellSlot;
    /// <summary>
    /// Filled once in Awake in hierarchy order; BtnLockChk reads entries 1 to 3, so at least four
    /// are needed.
    /// </summary>
    public List<GameObject> btnSlotList = new List<GameObject>();

    public int slotNum;

    public float completePer;



    private void Awake()
    {
        // Includes inactive children; no slot numbers are written here because popSlotNum is set
        // on each enable.
        Transform[] childList = GridSlot.GetComponentsInChildren<Transform>(true);

        for (int a = 0; a < childList.Length; a++)
        {
            if (childList[a].CompareTag("Slot"))
            {
                btnSlotList.Add(childList[a].gameObject);
            }
        }
    }

    private void OnEnable()
    {
        textData = GameManager.Instance.textData;

        ViewInfo();
        ViewImg();

        for (int i = 0; i < btnSlotList.Count; i++)
        {
            //버튼 적용시킬 슬롯의 행성 번호를 연결시킴
            btnSlotList[i].GetComponent<PlanetUpgradeSlot>().popSlotNum = slotNum;

            //행성이 구매 후 이미 올린 상태라면 팝업창이 키지면서 정보가 반영되지 않으니 이렇게 직접 보내줌
            btnSlotList[i].GetComponent<PlanetUpgradeSlot>().ViewBtnData();

            // Started on the slot itself, so it stops while the popup is hidden and each opening
            // starts it anew.
            btnSlotList[i].GetComponent<PlanetUpgradeSlot>().StartCoroutine("BuyChkCoru");
        }

        // Only the planet index is passed; the sell button runs its own refresh coroutine.
        BtnSellSlot.GetComponent<PlanetSellBtn>().popSlotNum = slotNum;

        BtnLockChk();
    }

    /// <summary>
    /// Unlocks button 1 when oZonePer is 100, button 2 when waterPer is 100 and button 3 when
    /// groundPer is 100, and locks each one otherwise; button 0 is left untouched. Example: ozone
    /// 100 and water 80 leave button 1 open and buttons 2 and 3 locked.
    /// </summary>
    public void BtnLockChk()
    {
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];


        for (int i = 0; i < 3; i++)
        {
            switch (i)
            {
                case 0:
                    if (planetInfo.oZonePer == 100)
                    {
                        btnSlotList[i+1].GetComponent<PlanetUpgradeSlot>().lockObj.SetActive(false);
                    }
                    else
                    {
                        btnSlotList[i+1].GetComponent<PlanetUpgradeSlot>().lockObj.SetActive(true);
                    }
                    break;

                case 1:
                    if (planetInfo.waterPer == 100)
                    {
                        btnSlotList[i+1].GetComponent<PlanetUpgradeSlot>().lockObj.SetActive(false);
                    }
                    else
                    {
                        btnSlotList[i+1].GetComponent<PlanetUpgradeSlot>().lockObj.SetActive(true);
                    }
                    break;

                case 2:
                    if (planetInfo.groundPer == 100)
                    {
                        btnSlotList[i+1].GetComponent<PlanetUpgradeSlot>().lockObj.SetActive(false);
                    }
                    else
                    {
                        btnSlotList[i+1].GetComponent<PlanetUpgradeSlot>().lockObj.SetActive(true);
                    }
                    break;
            }

        }
    }

    public void ViewInfo()
    {
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];


        LabelTitle.text = planetInfo.name;

        CalCompletePer();
        LabelInfoPer.text = textData.Texts[349].text + completePer.ToString("0") + "%";

        // Shows the total paid next to the current market price, both with group separators.
        LabelInfoPrice.text = textData.Texts[350].text + planetInfo.myPlanetPrice.ToString("n0") + "     |     " + textData.Texts[351].text + planetInfo.systemPlanetPrice.ToString("n0");

        // Positive when the market price is above what was paid. Example: paid 10,000 and market
        // 10,750 give 750, shown in green with Texts[354]; market 9,500 gives -500, shown in red
        // with Texts[353].
        long change = planetInfo.systemPlanetPrice - planetInfo.myPlanetPrice;

        if (change == 0)
        {
            // Equal prices show a neutral message in white.
            LabelInfoCal.text = textData.Texts[355].text;
            LabelInfoCal.color = Color.white;
        }
        else if (change > 0)
        {
            LabelInfoCal.text = textData.Texts[352].text + " " + change.ToString("n0") + " " + textData.Texts[354].text;
            LabelInfoCal.color = Color.green;
        }
        else if (change < 0)
        {
            // A negative change already carries its minus sign from formatting.
            LabelInfoCal.text = textData.Texts[352].text + " " + change.ToString("n0") + " " + textData.Texts[353].text;
            LabelInfoCal.color = Color.red;
        }
    }

    public void ViewImg()
    {
        Debug.Log("팝업창 행성 이미지 로드");

        // Applies the same layer rules as PlanetBtn.ViewImg, without the stars, after first
        // loading this planet's own sprites.
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];

        //행성 이미지(배경)
        int planetNum = slotNum + 1;
        // Sprite names count from 1, so slotNum 2 loads planet_3, planet_3Forest and
        // planet_3Ground.
        SpritePlanet.spriteName = "planet_" + planetNum;

        //산림화, 개발 이미지 넣기
        Forest.GetComponent<UISprite>().spriteName = "planet_" + planetNum + "Forest";
        Ground.GetComponent<UISprite>().spriteName = "planet_" + planetNum + "Ground";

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
        // Water fill follows waterPer, e.g. 40 gives 0.4.
        water.fillAmount = planetInfo.waterPer / 100f;

        //개발 이미지 --> UISprite Radial로 %계산하여 100%차오르는 비율대로 이미지 표시
        UISprite ground = Ground.GetComponent<UISprite>();
        // A complete forest hides the ground layer; until then the ground fill follows groundPer,
        // e.g. 30 gives 0.3.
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
    }

    public void CalCompletePer()
    {
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];

        // Same average as in PlanetBtn and PlanetSellBtn, e.g. 100, 100, 50 and 50 give 75.
        completePer = (planetInfo.forestPer + planetInfo.groundPer + planetInfo.oZonePer + planetInfo.waterPer) / 4f;
    }


    public void DisableObj()
    {
        GameManager.Instance.planetManager.DisablePop();
    }
}
