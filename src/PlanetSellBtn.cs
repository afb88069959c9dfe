/*
 * Drives the sell button inside the planet upgrade popup. PlanetUpgradePop sets popSlotNum, and a
 * coroutine started in OnEnable keeps the labels current and greys the button while the planet's
 * average progress is under 80 percent. SellPlanetBtn pays out the planet's current market price
 * and restores its record from GameManager.tempPlanetInfoList at the same index. It then refreshes
 * the upgrade popup and the planet's list button and swaps to the completion popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlanetSellBtn : MonoBehaviour
{
    private TextData textData;

    public UILabel LabelName;
    public UILabel LabelExplanation;
    public UILabel LabelValue;
    public UILabel DiaLabelPrice;
    public UISprite Background;

    /// <summary>
    /// Index into both planetInfoList and tempPlanetInfoList, written by PlanetUpgradePop.OnEnable.
    /// </summary>
    public int popSlotNum;


    public float completePer;

    public void OnEnable()
    {
        StartCoroutine(nameof(BuyChkCoru));
    }

    public void ViewBtnData()
    {
        // Fetched on first use, since nothing else in this class sets it.
        if (textData == null)
        {
            textData = GameManager.Instance.textData;
        }

        LabelName.text = textData.Texts[364].text;
        LabelExplanation.text = textData.Texts[365].text;

        CalCompletePer();

        // Uses the same threshold of 80 as the sell check, e.g. percents 100, 100, 100 and 20
        // average 80 and show the sellable text.
        if (completePer < 80)
        {
            LabelValue.text = textData.Texts[367].text;
        }
        else
        {
            LabelValue.text = textData.Texts[366].text;
        }

        DiaLabelPrice.text = textData.Texts[368].text;
    }



    public IEnumerator BuyChkCoru()
    {
        while (true)
        {
            //언어 변환 시 보이게함
            ViewBtnData();

            //80% 미만일 때 버튼 잠금 표시
            if (completePer < 80)
            {
                Background.color = Color.gray;
            }
            else
            {
                //색변환
                Background.color = new Color32(255, 63, 92, 255);
            }

            // ViewBtnData has already recalculated the percent; this refreshes it once more before
            // the next tick.
            CalCompletePer();

            //버튼이 킬 수 있는 객체라면 계속 언어 변환하여 바꿔줌
            if (Background)
            {
                yield return new WaitForSeconds(0.2f);
            }
        }
    }



    public void CalCompletePer()
    {
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[popSlotNum];

        completePer = (planetInfo.forestPer + planetInfo.groundPer + planetInfo.oZonePer + planetInfo.waterPer) / 4f;
    }

    public void SellPlanetBtn()
    {
        //언어 변환 시 보이게함
        ViewBtnData();

        //80% 이상이어야 판매 가능
        if (completePer >= 80)
        {
            PlanetInfo planetInfo = GameManager.Instance.planetInfoList[popSlotNum];

            //돈 플러스
            GameManager.Instance.gameInfo.ruby += planetInfo.systemPlanetPrice;
            GameManager.Instance.resourceChk.ViewInfo();
            GameManager.Instance.resourceChk.RubyTween();

            Debug.Log(GameManager.Instance.tempPlanetInfoList[popSlotNum].BuyChk);

            //초기화
            GameManager.Instance.planetInfoList[popSlotNum].BuyChk = GameManager.Instance.tempPlanetInfoList[popSlotNum].BuyChk;
            // Each listed field is copied back from the template entry at the same index, so the
            // planet takes on the template's purchase state, progress and prices; name is not
            // among the copied fields.
            GameManager.Instance.planetInfoList[popSlotNum].BuyPrice = GameManager.Instance.tempPlanetInfoList[popSlotNum].BuyPrice;
            GameManager.Instance.planetInfoList[popSlotNum].forestPer = GameManager.Instance.tempPlanetInfoList[popSlotNum].forestPer;
            GameManager.Instance.planetInfoList[popSlotNum].forestPrice = GameManager.Instance.tempPlanetInfoList[popSlotNum].forestPrice;
            GameManager.Instance.planetInfoList[popSlotNum].groundPer = GameManager.Instance.tempPlanetInfoList[popSlotNum].groundPer;
            GameManager.Instance.planetInfoList[popSlotNum].groundPrice = GameManager.Instance.tempPlanetInfoList[popSlotNum].groundPrice;
            GameManager.Instance.planetInfoList[popSlotNum].myPlanetPrice = GameManager.Instance.tempPlanetInfoList[popSlotNum].myPlanetPrice;
            GameManager.Instance.planetInfoList[popSlotNum].oZonePer = GameManager.Instance.tempPlanetInfoList[popSlotNum].oZonePer;
            GameManager.Instance.planetInfoList[popSlotNum].oZonePrice = GameManager.Instance.tempPlanetInfoList[popSlotNum].oZonePrice;
            GameManager.Instance.planetInfoList[popSlotNum].systemPlanetPrice = GameManager.Instance.tempPlanetInfoList[popSlotNum].systemPlanetPrice;
            GameManager.Instance.planetInfoList[popSlotNum].waterPer = GameManager.Instance.tempPlanetInfoList[popSlotNum].waterPer;
            GameManager.Instance.planetInfoList[popSlotNum].waterPrice = GameManager.Instance.tempPlanetInfoList[popSlotNum].waterPrice;

            Debug.Log(GameManager.Instance.tempPlanetInfoList[popSlotNum].BuyChk);

            // Redraws the button text from the restored data.
            ViewBtnData();

            //픽스 잠금 리셋
            transform.parent.transform.parent.transform.parent.GetComponent<PlanetUpgradePop>().BtnLockChk();
            //행성 정보 리셋
            transform.parent.transform.parent.transform.parent.GetComponent<PlanetUpgradePop>().ViewInfo();
            transform.parent.transform.parent.transform.parent.GetComponent<PlanetUpgradePop>().ViewImg();
            //버튼 화면 리셋
            GameManager.Instance.planetManager.planetBtnList[popSlotNum].GetComponent<PlanetBtn>().ViewImg();
            GameManager.Instance.planetManager.planetBtnList[popSlotNum].GetComponent<PlanetBtn>().ViewInfo();

            // DisablePop closes everything including the upgrade popup, then SellCompletePop
            // reopens the root with only the completion panel.
            GameManager.Instance.planetManager.DisablePop();
            GameManager.Instance.planetManager.SellCompletePop();
        }
    }
}
