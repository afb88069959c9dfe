/*
 * Runs one row of the tourist-spot research popup, working like ResearchSlot but on
 * researchTravelDic and researchTravelLevelList. The row shows the current and next values, tints
 * its button by affordability and buys the next level. ResearchTravelManager assigns slotNum in
 * its Awake, and Start then reads the data. After a purchase the row refreshes itself and asks the
 * manager to re-check every row and show the level-up banner. For slot 0, it also has the manager
 * swap out the visitors.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ResearchTravelSlot
/// 
/// 연구팝업_관광지 슬롯
/// </summary>
public class ResearchTravelSlot : MonoBehaviour
{
	TextData textData;
    public int slotNum;                     //---> 슬롯 번호
    float color;                            //---> 색상 코드

    public UILabel LabelName,               //---> 레이블_이름
                   LabelExplanation,        //---> 레이블_설명
                   LabelValue,              //---> 레이블_수치
                   LabelPrice;              //---> 레이블_가격

    public UISprite SpriteOutLine,          //---> 스프라이트_윤각선
                    Btn_Background;         //---> 버튼_배경

    /// <summary>
    /// Next-level data sits at level + 1, so each list needs entries 0 through maxLavel.
    /// </summary>
    public int maxLavel = 100;

    void Start()
    {
		textData = GameManager.Instance.textData;
        color = 0.003921569f;

        ViewInfo();
        BuyChk();
    }

    /// <summary>
    /// 슬롯 정보 UI에 출력하기
    /// </summary>
    public void ViewInfo()
    {
        List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[slotNum];  //---> 연구 정보

        int level = GameManager.Instance.researchTravelLevelList[slotNum];//---> 레벨

        // Name and explanation come from entry 0 whatever the level.
        LabelName.text = "LV." + level + " " + nowInfoList[0].name;
        LabelExplanation.text = nowInfoList[0].explanation;

        ValueInfo();

        // At level 7 the price shown is entry 8's, with thousands separators.
        if (level < maxLavel) LabelPrice.text = nowInfoList[level + 1].price.ToString("n0");//---> 업그레이드 비용_가격
        else LabelPrice.text = "MAX";                               //---> 업그레이드 비용_가격
    }

    /// <summary>
    /// 수치 정보 UI에 출력하기
    /// </summary>
    private void ValueInfo()
    {
        List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[slotNum];  //---> 연구 정보

        int level = GameManager.Instance.researchTravelLevelList[slotNum];//---> 레벨

        // Below the top level each case shows text 17 with the current value and, on a new line,
        // text 19 with the next; at the top level only the current value. Slot 1 groups digits,
        // slot 2 puts text 20 before each value, and slots 3 and 4 add a percent sign. Any other
        // slot number leaves the label unchanged.
        switch (slotNum)
        {
            case 0:     //---> 방문자 수
				
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + " " + textData.Texts[18].text + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value + " " + textData.Texts[18].text;
				else LabelValue.text = nowInfoList[level].value + " " + textData.Texts[18].text;

                break;

            case 1:     //---> 방문자 소지 다이아
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value.ToString("n0") + " " + textData.Texts[5].text + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value.ToString("n0") + " " + textData.Texts[5].text;
				else LabelValue.text = nowInfoList[level].value.ToString("n0") + " " + textData.Texts[5].text;

                break;

            case 2:     //---> 방문자 이동 속도
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + textData.Texts[20].text + " " + nowInfoList[level].value + "\n" + textData.Texts[19].text + " " + textData.Texts[20].text + " " + nowInfoList[level + 1].value;
				else LabelValue.text = textData.Texts[20].text + " " + nowInfoList[level].value;
                break;

            case 3:     //---> 방문자 머무는 시간
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + "%\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value + "%";
				else LabelValue.text = nowInfoList[level].value + "%";

                break;

            case 4:     //---> 면세점 확률
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + "%\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value + "%";
				else LabelValue.text = nowInfoList[level].value + "%";

                break;
           
        }
    }

    /// <summary>
    /// 슬롯 구매 여부 체크
    /// </summary>
    public void BuyChk()
    {
        List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[slotNum];  //---> 연구 정보

        int level = GameManager.Instance.researchTravelLevelList[slotNum];//---> 레벨

        //---> MAX레벨일 경우
        if (level == maxLavel)
        {
            // At the top level the button is greyed and the method returns before reading entry
            // level + 1.
            SpriteOutLine.color = Color.gray;
            Btn_Background.color = Color.gray;
            return;
        }

        //---> 다이아가 충분할 경우
        if (GameManager.Instance.gameInfo.dia >= nowInfoList[level + 1].price)
        {
            // Channels 0, 160, 255, scaled into the 0–1 range by the factor set in Start.
            SpriteOutLine.color = new Color(color * 0, color * 160, color * 255);
            Btn_Background.color = new Color(color * 0, color * 160, color * 255);
        }
        else
        {
            SpriteOutLine.color = Color.gray;
            Btn_Background.color = Color.gray;
        }
    }

    /// <summary>
    /// 스롯 업그레이드 버튼
    /// </summary>
    public void BuyBtn()
    {
        // A click on a greyed row only logs and returns, because these checks repeat BuyChk's.
        List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[slotNum];  //---> 연구 정보

        int level = GameManager.Instance.researchTravelLevelList[slotNum];//---> 레벨

        //---> MAX레벨일 경우
        if (level == maxLavel)
        {
            Debug.Log("★ 최고 레벨임!!");
            return;
        }

        //---> 다이아가 충분하지 않을 경우
        if (GameManager.Instance.gameInfo.dia < nowInfoList[level + 1].price)
        {
            Debug.Log("★ 다이가 부족함");
            return;
        }

        //---> 비용 감소 및 레벨 증가
        GameManager.Instance.gameInfo.dia -= nowInfoList[level + 1].price;
        // The price was taken before this increment, so it is the price of the level just bought.
        GameManager.Instance.researchTravelLevelList[slotNum]++;

        ViewInfo();
        // Every row is re-checked because the diamond total just dropped.
        GameManager.Instance.researchTravelManager.BuyChk();

        //---> 다이아 UI 번쩍 연출
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();

        // For slot 0 the visitor swap coroutine is started on the manager, so its lifetime is tied
        // to the manager, not to this row.
        GameManager.Instance.researchTravelManager.ActiveUpgradeViewEff(slotNum);

        //---> 방문자 수 증가시 방문자 출입
        if (slotNum == 0) GameManager.Instance.researchTravelManager.StartCoroutine("TouristCoru");
    }
}
