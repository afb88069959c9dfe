/*
 * Runs one row of the forge research popup. The row shows a research's name, its current and next
 * values and its upgrade price, tints its button by whether the player's diamonds cover the next
 * level, and buys that level. Each method reads the row's data from
 * GameManager.Instance.researchDic[slotNum] and its level from researchLevelList[slotNum], so
 * slotNum must be set before Start runs. Entry 0 of a list supplies the name and explanation, and
 * entry N the value and price of level N. BuyBtn spends diamonds and raises the level, then
 * refreshes this row, asks researchPopManager to re-check and animate, and updates the resource
 * displays a research affects.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ResearchSlot
/// 
/// 연구팝업_대장간 슬롯
/// </summary>
public class ResearchSlot : MonoBehaviour
{
	/// <summary>
	/// Set in Start. ValueInfo reads its Texts entries by index, so ViewInfo and ValueInfo must not
	/// run before Start.
	/// </summary>
	TextData textData;
    public int slotNum;                     //---> 슬롯 번호
    /// <summary>
    /// Set in Start to about 1/255, so multiplying a 0–255 channel number by it gives the 0–1 float
    /// that Color expects.
    /// </summary>
    float color;                            //---> 색상 코드

    public UILabel LabelName,               //---> 레이블_이름
                   LabelExplanation,        //---> 레이블_설명
                   LabelValue,              //---> 레이블_수치
                   LabelPrice;              //---> 레이블_가격

    public UISprite SpriteOutLine,          //---> 스프라이트_윤각선
                    Btn_Background;         //---> 버튼_배경

    /// <summary>
    /// Highest level. Next-level data is read at level + 1, so each research list needs entries 0
    /// through maxLavel, which is 101 entries with the default of 100.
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
        List<ResearchInfo> nowInfoList = GameManager.Instance.researchDic[slotNum];  //---> 연구 정보

        int level = GameManager.Instance.researchLevelList[slotNum];//---> 레벨

        // The name always comes from entry 0, whatever the level, and a fresh research shows as
        // LV.0.
        LabelName.text = "LV." + level + " " + nowInfoList[0].name;
        LabelExplanation.text = nowInfoList[0].explanation;

        ValueInfo();

        // The price shown is the cost of the next level. At level 3 it is entry 4's price, with
        // thousands separators.
        if (level < maxLavel) LabelPrice.text = nowInfoList[level + 1].price.ToString("n0");//---> 업그레이드 비용_가격
        else LabelPrice.text = "MAX";                               //---> 업그레이드 비용_가격
    }

    /// <summary>
    /// 수치 정보 UI에 출력하기
    /// </summary>
    private void ValueInfo()
    {
        List<ResearchInfo> nowInfoList = GameManager.Instance.researchDic[slotNum];  //---> 연구 정보

        int level = GameManager.Instance.researchLevelList[slotNum];//---> 레벨

        // Every case follows one pattern. Below the top level the label shows text 17 with the
        // current value, a line break, then text 19 with the next level's value. At the top level
        // only the current value is left. Cases differ only in suffix and format, such as text 3,
        // text 18, a percent sign or n0 grouping.
        switch (slotNum)
        {
            case 0:     //---> 건설 워자드 소지량

				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value;
				else LabelValue.text = nowInfoList[level].value + textData.Texts[18].text;

                break;

            case 1:     //---> 건설 워터 제한치

				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + textData.Texts[3].text + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value + textData.Texts[3].text;
				else LabelValue.text = nowInfoList[level].value + textData.Texts[3].text;

                break;

            case 2:     //---> 건설 워터 속도
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value;
				else LabelValue.text = nowInfoList[level].value + textData.Texts[18].text;

                break;

			case 3:     //---> 건물 건설 속도

				// This research shows the shared text 20 before both the current and next values.
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + textData.Texts[20].text + " " + nowInfoList[level].value + "\n" + textData.Texts[19].text + " " + textData.Texts[20].text + " " + nowInfoList[level + 1].value;
				else LabelValue.text = textData.Texts[20].text + " " + nowInfoList[level].value;

				break;

            case 4:     //---> 연구 속도
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value;
				else LabelValue.text = nowInfoList[level].value + textData.Texts[18].text;

                break;

            case 5:     //---> 저장 워터 제한치

				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value;
				else LabelValue.text = nowInfoList[level].value.ToString("n0");

                break;

            case 6:     //---> 저장 다이아 제한치
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + textData.Texts[3].text + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value + textData.Texts[3].text;
				else LabelValue.text = nowInfoList[level].value + textData.Texts[3].text;

                break;

            case 7:     //---> 방문자 소비량
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + "%\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value + "%";
				else LabelValue.text = nowInfoList[level].value + "%";
                break;

            case 8:     //---> 대장장이
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value;
				else LabelValue.text = nowInfoList[level].value.ToString("n0");
                break;

            case 9:     //---> 저장 나무 제한치
			
				if (level < maxLavel) LabelValue.text = textData.Texts[17].text + " " + nowInfoList[level].value + textData.Texts[3].text + "\n" + textData.Texts[19].text + " " + nowInfoList[level + 1].value + textData.Texts[3].text;
				else LabelValue.text = nowInfoList[level].value + textData.Texts[3].text; break;
           
            // A slot number above 9 leaves LabelValue as it was.
            default:

                break;
        }
    }

    /// <summary>
    /// 슬롯 구매 여부 체크
    /// </summary>
    public void BuyChk()
    {
        List<ResearchInfo> nowInfoList = GameManager.Instance.researchDic[slotNum];  //---> 연구 정보

        int level = GameManager.Instance.researchLevelList[slotNum];//---> 레벨

        //---> MAX레벨일 경우
        if (level == maxLavel)
        {
            // At the top level the button is greyed and the method returns before the price check,
            // which would read entry maxLavel + 1.
            SpriteOutLine.color = Color.gray;
            Btn_Background.color = Color.gray;
            return;
        }

        //---> 다이아가 충분할 경우
        if (GameManager.Instance.gameInfo.dia >= nowInfoList[level + 1].price)
        {
            // Affordable, including an exact match: channels 0, 160, 255 out of 255, about (0,
            // 0.63, 1).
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
        // These checks mirror BuyChk, so clicking a greyed button only logs and returns. Level and
        // price are read fresh on each click.
        List<ResearchInfo> nowInfoList = GameManager.Instance.researchDic[slotNum];  //---> 연구 정보

        int level = GameManager.Instance.researchLevelList[slotNum];//---> 레벨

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
        // The deduction comes before this increment, so the price charged is that of the level
        // being bought.
        GameManager.Instance.researchLevelList[slotNum]++;

        // ViewInfo re-reads the raised level. researchPopManager.BuyChk follows because the
        // diamond total has just dropped.
        ViewInfo();
        GameManager.Instance.researchPopManager.BuyChk();

        //---> 다이아 UI 번쩍 연출
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();

        GameManager.Instance.researchPopManager.ActiveUpgradeViewEff(slotNum);
        GameManager.Instance.researchPopManager.LevelUpEff();

        //---> 저장 워터 제한치 수정
        if (slotNum == 5)
        {
            // The list and level are read again because level still holds the pre-upgrade value.
            // The new level's value, truncated to int, becomes maxWater; for example, 1500.7 gives
            // 1500.
            nowInfoList = GameManager.Instance.researchDic[slotNum];  //---> 연구 정보

            level = GameManager.Instance.researchLevelList[slotNum];    //---> 레벨

            GameManager.Instance.gameInfo.maxWater = (int)nowInfoList[level].value;

            GameManager.Instance.resourceChk.ViewInfo();
            GameManager.Instance.resourceChk.WaterTween();
        }

        //---> 워터 제한치 수정
        if (slotNum == 0)
        {
            // Only an upgrade of slot 0 refreshes createWaterChk, and only an upgrade of slot 9
            // refreshes placeManager.
            GameManager.Instance.createWaterChk.ViewInfo();
            GameManager.Instance.createWaterChk.ViewInfo();
        }

        //---> 저장 나무 제한치 수정
        if (slotNum == 9) GameManager.Instance.placeManager.ViewInfo();
    }
}
