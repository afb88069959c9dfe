/*
 * Runs the worker skill-upgrade popup: it shows the selected worker's stats and sells four
 * upgrades for dia, which are min value, max value, critical chance and critical damage.
 * SkillUpBtnClick opens the popup beside the worker at walkHumanNum, and DisablePop closes it.
 * Each upgrade method checks funds and caps, deducts the price, raises the next price by the
 * worker's percentage through UpPriceCall, then refreshes ViewInfo and BuyChk. BuyChk tints each
 * buy sprite gold or gray, and a coroutine repeats it every 2.5 seconds while the popup is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WalkHumanSkillUPPop : MonoBehaviour
{
    private TextData textData;

    /// <summary>
    /// Set to 1/255 in Start; multiplying it by 0–255 components turns byte colours into Unity's
    /// 0–1 range.
    /// </summary>
    private float color; // 금색 계산용 배율 (1/255)

    public GameObject WalkSkillUPPop;
    public GameObject BuildSkillUPPop;
    public GameObject WalkSkillUPPopTail;
    public UILabel LabelTitle;

    public UILabel LabelDiaValInfo;
    public UILabel LabelRubyExplanation;
    public UILabel LabelLevelInfo;
    public UILabel MinValUp_LabelInfo; // 얼마만큼 증가했는가
    public UILabel No_MinValUp_LabelInfo; // 왜 안올랐는가 알려줌
    public UILabel MaxValUp_LabelInfo; // 얼마만큼 증가했는가
    public UILabel CriticalPer_LabelInfo; // 얼마만큼 증가했는가
    public UILabel CriticalDam_LabelInfo; // 얼마만큼 증가했는가

    public UILabel MinValUp_LabelPrice;
    public UILabel MaxValUp_LabelPrice;
    public UILabel CriticalPer_LabelPrice;
    public UILabel CriticalDam_LabelPrice;

    public UISprite MinVal_Sprite;
    public UISprite MaxVal_Sprite;
    public UISprite CriticalPer_Sprite;
    public UISprite CriticalDam_Sprite;

    /// <summary>
    /// Indexes walkHumanInfoList, walkHumanList, perSetList and upSetList together, so the four
    /// must stay aligned.
    /// </summary>
    public int walkHumanNum; // 리스트 위치
    public GameObject Btn6; //월크민스킬업 키는 버튼
    /// <summary>
    /// Filled in Start with eight entries, so walkHumanNum must be 0–7; worker 0 adds 16% to its
    /// price per purchase and worker 7 adds 2%.
    /// </summary>
    public List<int> perSetList = new List<int>(); // 그날 가격의 16%를 더해줌
    /// <summary>
    /// Also eight entries: worker 0 gains 2 per min or max purchase and worker 7 gains 250.
    /// </summary>
    public List<int> upSetList = new List<int>(); // up할때마다 오르는 밸류 값

    /// <summary>
    /// Index of the worker whose popup was last opened; -1 means none yet.
    /// </summary>
    public int tempNum = -1;

    void Start()
    {
        textData = GameManager.Instance.textData;


        GameManager.Instance.walkHumanSkillUPPop = this;
        // Must be set before the first BuyChk, or every gold tint would be black.
        color = 1.0f / 255.0f;

        perSetList.Add(16);
        perSetList.Add(14);
        perSetList.Add(12);
        perSetList.Add(10);
        perSetList.Add(8);
        perSetList.Add(6);
        perSetList.Add(4);
        perSetList.Add(2);

        upSetList.Add(2);
        upSetList.Add(4);
        upSetList.Add(6);
        upSetList.Add(10);
        upSetList.Add(20);
        upSetList.Add(40);
        upSetList.Add(100);
        upSetList.Add(250);


        // Started by name string, so renaming BuyChkCoru breaks it silently.
        StartCoroutine("BuyChkCoru");
    }

    public void SkillUpBtnClick() // 3단계 스킬강화 버튼
    {
        Debug.Log("일꾼 스킬업 팝업창을 켠다");
        No_MinValUp_LabelInfo.gameObject.SetActive(false);
        // Runs before the popup is activated, so the sprites already have the right tint on the
        // first frame.
        BuyChk();

        // Restores the skill-up button of the previously opened worker before the selection
        // switches to the new one.
        if (tempNum != -1)
        {
            GameManager.Instance.walkHumanManager.walkHumanList[tempNum].GetComponent<WalkHumanAction>().ActiveSkillUpBtn(); // 임시 트루를 비활성화
        }

        // 포스트 팝업창이 꺼져있으면 킨다
        if (WalkSkillUPPop.activeSelf == false)
        {
            WalkSkillUPPop.SetActive(true);
        }
        // 포스트 팝업창이 켜져있으면 끈다
        if (BuildSkillUPPop.activeSelf == true)
        {
            BuildSkillUPPop.SetActive(false);
        }

        WalkSkillUPPop.GetComponent<TweenColor>().ResetToBeginning();
        WalkSkillUPPop.GetComponent<TweenColor>().enabled = true;

        WalkSkillUPPopTail.SetActive(true);
        // The tail's x comes from the worker's local position plus its parent's, so it points at
        // that worker.
        Vector3 quardPos = GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].transform.parent.transform.localPosition;
        Vector3 humanPos = GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].transform.localPosition;
        Vector3 plusPos = quardPos + humanPos;
        // y is pinned to -330 so the tail stays at a fixed height whatever the worker's height.
        plusPos.y = -330f;
        WalkSkillUPPopTail.transform.localPosition = plusPos;

        WalkSkillUPPopTail.GetComponent<TweenColor>().ResetToBeginning();
        WalkSkillUPPopTail.GetComponent<TweenColor>().enabled = true;
        
        // Saved only after positioning, so the restore call above uses the previous worker on the
        // next open.
        tempNum = walkHumanNum;

        ViewInfo();
    }

    public void DisablePop() // 월크민 팝업창을 끈다
    {
        if (WalkSkillUPPop.activeSelf)
        {
            WalkSkillUPPop.SetActive(false);
        }
        
        if (WalkSkillUPPopTail.activeSelf)
        {
            WalkSkillUPPopTail.SetActive(false);
        }

        // 줌스위치에 따라 스킬업버튼의 활성 판단이 다름
        if (Btn6.GetComponent<WalkHumanSkillUp>().zoomFlag == false && GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].GetComponent<WalkHumanAction>().SkillUpBtn.activeSelf)
        {
            // With zoom off, the selected worker's skill-up button is hidden if showing; with zoom
            // on, it is shown again unless StrikeObj is active; in any other case nothing changes.
            GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].GetComponent<WalkHumanAction>().SkillUpBtn.SetActive(false); // 자기가 활성화한 버튼만 비활성화
            return;
        }
        else if (Btn6.GetComponent<WalkHumanSkillUp>().zoomFlag == true && GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].GetComponent<WalkHumanAction>().StrikeObj.activeSelf == false)
        {
            GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].GetComponent<WalkHumanAction>().SkillUpBtn.SetActive(true); // 일꾼이 레벨업중이 아니면 비활성화 시키지않는다
            return;
        }
    }

    public void ViewInfo() // 업그레이드 팝업창 인포
    {
        // Reads everything from the info entry at walkHumanNum, so call it after walkHumanNum is
        // set.
        WalkHumanInfo walkHum = GameManager.Instance.walkHumanInfoList[walkHumanNum];

        LabelTitle.text = "LV." + walkHum.level.ToString() + " " + walkHum.name;
        LabelDiaValInfo.text = textData.Texts[(int)eText.WalkHumanValue].text + " : " + "(" + textData.Texts[(int)eText.m_Min].text + ") " + walkHum.minValue.ToString("n0") + " ~ " + walkHum.maxValue.ToString("n0") + " (" + textData.Texts[(int)eText.m_Max].text + ")";
        LabelRubyExplanation.text = textData.Texts[(int)eText.WalkHumanExplanation2].text;
        LabelLevelInfo.text = textData.Texts[(int)eText.WalkHumanExplanation3].text;
        MinValUp_LabelInfo.text = textData.Texts[(int)eText.m_Min].text + " : " + walkHum.minValue.ToString("n0");
        MaxValUp_LabelInfo.text = textData.Texts[(int)eText.m_Max].text + " : " + walkHum.maxValue.ToString("n0");
        CriticalPer_LabelInfo.text = textData.Texts[(int)eText.m_Per].text + " : " + walkHum.criticalPerValue.ToString("n0") + "%";
        CriticalDam_LabelInfo.text = textData.Texts[(int)eText.m_Reg].text + " : " + walkHum.criticalDamValue.ToString("0.0") + textData.Texts[(int)eText.WalkHumanExplanation4].text;

        // 가격 인포
        MinValUp_LabelPrice.text = walkHum.minPrice.ToString("n0");
        MaxValUp_LabelPrice.text = walkHum.maxPrice.ToString("n0");

        // 100% is the cap that CriticalPerValUP enforces, so the price label shows MAX instead of
        // a number.
        if (walkHum.criticalPerValue == 100)
        {
            CriticalPer_LabelPrice.text = "MAX";
        }
        else
        {
            CriticalPer_LabelPrice.text = walkHum.criticalPerPrice.ToString("n0");
        }

        CriticalDam_LabelPrice.text = walkHum.criticalDamPrice.ToString("n0"); 
    }

    private IEnumerator BuyChkCoru()
    {
        while (true)
        {
            // Polls every 2.5 seconds because dia can change while the popup is open, for example
            // from sales.
            yield return new WaitForSeconds(2.5f);

            // 활성화되있을때만 계속 구매 가능여부 체크
            if (WalkSkillUPPop.activeSelf == true)
            {
                BuyChk();
            }
        }
    }

    public void BuyChk() // 구매가능여부 체크
    {
        // The four checks below use the same conditions as the matching buy methods, so a gray
        // sprite means that purchase would be refused.
        MinVal_BuyChk();
        MaxVal_BuyChk();
        CriticalPer_BuyChk();
        CriticalDam_BuyChk();
    }

    void MinVal_BuyChk()
    {
        // Gray for three cases: not enough dia, min would reach max, or the value and price caps
        // are both hit.
        WalkHumanInfo walkHum = GameManager.Instance.walkHumanInfoList[walkHumanNum];

        if (GameManager.Instance.gameInfo.dia < walkHum.minPrice)
        {
            MinVal_Sprite.color = Color.gray;
        }
        else if (walkHum.minValue + upSetList[walkHumanNum] >= walkHum.maxValue)
        {
            // One more step must stay below max: with min 98, step 4 and max 100, 102 ≥ 100 turns
            // it gray.
            MinVal_Sprite.color = Color.gray;
        }
		else if (walkHum.minValue >= 100000000 && walkHum.minPrice >= 10000000000000000)
		{
			// Gray only when the value is at least 100,000,000 and the price is also at least
			// 10^16.
			MinVal_Sprite.color = Color.gray;
		}
		else
        {
            // Gold (255, 188, 0) marks a purchase as available.
            MinVal_Sprite.color = new Color(color * 255, color * 188, color * 0);
        }
    }

    void MaxVal_BuyChk()
    {
        WalkHumanInfo walkHum = GameManager.Instance.walkHumanInfoList[walkHumanNum];

        // Max has no ordering check against min; only funds and the joint value-and-price cap
        // apply.
        if (GameManager.Instance.gameInfo.dia < walkHum.maxPrice)
        {
            MaxVal_Sprite.color = Color.gray;
        }
		else if (walkHum.maxValue >= 100000000 && walkHum.maxPrice >= 10000000000000000)
		{
			MaxVal_Sprite.color = Color.gray;
		}
		else
        {
            MaxVal_Sprite.color = new Color(color * 255, color * 188, color * 0);
        }
    }

    void CriticalPer_BuyChk()
    {
        WalkHumanInfo walkHum = GameManager.Instance.walkHumanInfoList[walkHumanNum];

        // Critical chance is capped at exactly 100, the same test ViewInfo uses for MAX.
        if (GameManager.Instance.gameInfo.dia < walkHum.criticalPerPrice)
        {
            CriticalPer_Sprite.color = Color.gray;
        }
        else if (walkHum.criticalPerValue == 100)
        {
            CriticalPer_Sprite.color = Color.gray;
        }
        else
        {
            CriticalPer_Sprite.color = new Color(color * 255, color * 188, color * 0);
        }
    }

    void CriticalDam_BuyChk()
    {
        WalkHumanInfo walkHum = GameManager.Instance.walkHumanInfoList[walkHumanNum];

        // Critical damage is capped by price alone; its value has no limit here.
        if (GameManager.Instance.gameInfo.dia < walkHum.criticalDamPrice)
        {
            CriticalDam_Sprite.color = Color.gray;
        }
		else if (walkHum.criticalDamPrice >= 10000000000000000)
		{
			CriticalDam_Sprite.color = Color.gray;
		}
		else
        {
            CriticalDam_Sprite.color = new Color(color * 255, color * 188, color * 0);
        }
    }

    public void MinValUp()
    {
        WalkHumanInfo walkHum = GameManager.Instance.walkHumanInfoList[walkHumanNum];

        if (GameManager.Instance.gameInfo.dia < walkHum.minPrice)  // 돈 부족
        {
            return;
        }

        // Refuses the raise when min would meet or pass max, and shows the two-line reason with a
        // colour tween.
        if (walkHum.minValue + upSetList[walkHumanNum] >= walkHum.maxValue)
        {
            Debug.Log("최소값이 최대값과 같거나 넘을 수 없어");

            No_MinValUp_LabelInfo.text = textData.Texts[(int)eText.m_MoreMax].text + "\n" + textData.Texts[(int)eText.m_NoOper].text;

            if (No_MinValUp_LabelInfo.gameObject.activeSelf == false)
            {
                No_MinValUp_LabelInfo.gameObject.SetActive(true);
            }

            No_MinValUp_LabelInfo.GetComponent<TweenColor>().ResetToBeginning();
            No_MinValUp_LabelInfo.GetComponent<TweenColor>().enabled = true;
            return;
        }
		else if (walkHum.minValue >= 100000000 && walkHum.minPrice >= 10000000000000000)
		{
			// Joint value-and-price cap: the same message label is reused for every refusal.
			No_MinValUp_LabelInfo.text = textData.Texts[(int)eText.m_UnVailable1].text;
			No_MinValUp_LabelInfo.gameObject.SetActive(true);
			No_MinValUp_LabelInfo.GetComponent<TweenColor>().ResetToBeginning();
			No_MinValUp_LabelInfo.GetComponent<TweenColor>().enabled = true;
			return;
		}

        // The price is paid before the next price and the value are updated.
        GameManager.Instance.gameInfo.dia -= walkHum.minPrice; // 가격만큼 사용 // 시간에 따라 가격이 올라간다
        // Integer division comes first: a price of 12,345 for worker 0 gives 123 × 16 = 1,968, so
        // 14,313, which UpPriceCall floors to 14,300. A price under 100 gives 0 and never rises.
        long setVal = walkHum.minPrice / 100 * perSetList[walkHumanNum];
        setVal = UpPriceCall(GameManager.Instance.walkHumanInfoList[walkHumanNum].minPrice + setVal); // 해당 배율을 곱하여 올려준다
        GameManager.Instance.walkHumanInfoList[walkHumanNum].minPrice = setVal; // 다음 레벨로 올려줌
        GameManager.Instance.walkHumanInfoList[walkHumanNum].minValue += upSetList[walkHumanNum];

        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();

        ViewInfo();

        // 이펙트

        MinValUp_LabelInfo.GetComponent<TweenScale>().ResetToBeginning();
        MinValUp_LabelInfo.GetComponent<TweenScale>().enabled = true;

        // Recomputes the tints, since dia and prices have just changed.
        BuyChk();

        // Starts the worker's own effect; it needs a WalkHumanAction on that worker.
        GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].GetComponent<WalkHumanAction>().ActiveSkillUpEff(); // 스킬업 이펙트 타이머세팅
    }

    public void MaxValUP()
    {
        WalkHumanInfo walkHum = GameManager.Instance.walkHumanInfoList[walkHumanNum];

        if (GameManager.Instance.gameInfo.dia < walkHum.maxPrice)  // 돈 부족
        {
            return;
        }
		else if (walkHum.maxValue >= 100000000 && walkHum.maxPrice >= 10000000000000000)
		{
			// Refusals for max also use the label named for min.
			No_MinValUp_LabelInfo.text = textData.Texts[(int)eText.m_UnVailable1].text;
			No_MinValUp_LabelInfo.gameObject.SetActive(true);
			No_MinValUp_LabelInfo.GetComponent<TweenColor>().ResetToBeginning();
			No_MinValUp_LabelInfo.GetComponent<TweenColor>().enabled = true;
            return;
		}
			
		GameManager.Instance.gameInfo.dia -= walkHum.maxPrice; // 가격만큼 사용 // 시간에 따라 가격이 올라간다
        // Same pricing as min: 2,000,000 at 16% is 20,000 × 16 = 320,000, so 2,320,000, floored to
        // 2,320,000.
        long setVal = walkHum.maxPrice / 100 * perSetList[walkHumanNum];
        setVal = UpPriceCall(GameManager.Instance.walkHumanInfoList[walkHumanNum].maxPrice + setVal); // 해당 배율을 곱하여 올려준다
        GameManager.Instance.walkHumanInfoList[walkHumanNum].maxPrice = setVal; // 다음 레벨로 올려줌
        GameManager.Instance.walkHumanInfoList[walkHumanNum].maxValue += upSetList[walkHumanNum];

        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();

        ViewInfo();

        // 이펙트

        MaxValUp_LabelInfo.GetComponent<TweenScale>().ResetToBeginning();
        MaxValUp_LabelInfo.GetComponent<TweenScale>().enabled = true;

        BuyChk();

        GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].GetComponent<WalkHumanAction>().ActiveSkillUpEff(); // 스킬업 이펙트 타이머세팅
    }

    public void CriticalPerValUP()
    {
        WalkHumanInfo walkHum = GameManager.Instance.walkHumanInfoList[walkHumanNum];

        if (GameManager.Instance.gameInfo.dia < walkHum.criticalPerPrice)  // 돈 부족
        {
            return;
        }
        else if (walkHum.criticalPerValue == 100)  // 사용 불가
        {
            // Reached only at exactly 100, so each purchase adds 1 until it gets there.
            No_MinValUp_LabelInfo.text = textData.Texts[(int)eText.m_UnVailable1].text;
            No_MinValUp_LabelInfo.gameObject.SetActive(true);
            No_MinValUp_LabelInfo.GetComponent<TweenColor>().ResetToBeginning();
            No_MinValUp_LabelInfo.GetComponent<TweenColor>().enabled = true;
            return;
        }
        
        GameManager.Instance.gameInfo.dia -= walkHum.criticalPerPrice; // 가격만큼 사용 // 시간에 따라 가격이 올라간다
        long setVal = walkHum.criticalPerPrice / 100 * perSetList[walkHumanNum];
        setVal = UpPriceCall(GameManager.Instance.walkHumanInfoList[walkHumanNum].criticalPerPrice + setVal); // 해당 배율을 곱하여 올려준다
        GameManager.Instance.walkHumanInfoList[walkHumanNum].criticalPerPrice = setVal; // 다음 레벨로 올려줌
        GameManager.Instance.walkHumanInfoList[walkHumanNum].criticalPerValue += 1;

        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();

        ViewInfo();

        // 이펙트

        CriticalPer_LabelInfo.GetComponent<TweenScale>().ResetToBeginning();
        CriticalPer_LabelInfo.GetComponent<TweenScale>().enabled = true;

        BuyChk();

        GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].GetComponent<WalkHumanAction>().ActiveSkillUpEff(); // 스킬업 이펙트 타이머세팅
    }

    public void CriticalDamValUP()
    {
        WalkHumanInfo walkHum = GameManager.Instance.walkHumanInfoList[walkHumanNum];

        if (GameManager.Instance.gameInfo.dia < walkHum.criticalDamPrice)  // 돈 부족
        {
            return;
        }
		else if (walkHum.criticalDamPrice >= 10000000000000000)
		{
			// Once the price reaches 10^16, no further damage upgrades are sold.
			No_MinValUp_LabelInfo.text = textData.Texts[(int)eText.m_UnVailable1].text;
			No_MinValUp_LabelInfo.gameObject.SetActive(true);
			No_MinValUp_LabelInfo.GetComponent<TweenColor>().ResetToBeginning();
			No_MinValUp_LabelInfo.GetComponent<TweenColor>().enabled = true;
            return;
		}
			
		GameManager.Instance.gameInfo.dia -= walkHum.criticalDamPrice; // 가격만큼 사용 // 시간에 따라 가격이 올라간다
        long setVal = walkHum.criticalDamPrice / 100 * perSetList[walkHumanNum];
        setVal = UpPriceCall(GameManager.Instance.walkHumanInfoList[walkHumanNum].criticalDamPrice + setVal); // 해당 배율을 곱하여 올려준다
        GameManager.Instance.walkHumanInfoList[walkHumanNum].criticalDamPrice = setVal; // 다음 레벨로 올려줌
        // A float step of 0.1; ViewInfo prints it with one decimal, so 1.5 shows as "1.5".
        GameManager.Instance.walkHumanInfoList[walkHumanNum].criticalDamValue += 0.1f;

        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();

        ViewInfo();

        // 이펙트

        CriticalDam_LabelInfo.GetComponent<TweenScale>().ResetToBeginning();
        CriticalDam_LabelInfo.GetComponent<TweenScale>().enabled = true;

        BuyChk();

        GameManager.Instance.walkHumanManager.walkHumanList[walkHumanNum].GetComponent<WalkHumanAction>().ActiveSkillUpEff(); // 스킬업 이펙트 타이머세팅
    }

    /// <summary>
    /// Floors the price by digit count. A 4-digit price keeps 3 significant digits, a 5-digit one
    /// keeps 3 (12,345 becomes 12,300), and 6 to 10 digits keep 3. Prices under 1,000 or with more
    /// than 10 digits are not changed.
    /// </summary>
    public long UpPriceCall(long price) // 해당 가격의 자리수를
    {
        Debug.Log("바뀌기전 Price : " + price.ToString("n0") + "    숫자 자리수 : " + price.ToString().Length);

        // Digit count is read from the string length: 1,234,567 has 7 digits, /10,000 gives 123,
        // and ×10,000 gives 1,230,000.
        if (price.ToString().Length == 4)
        {
            price /= 10;
            price *= 10;
            Debug.Log("Price " + price.ToString());
        }
        else if (price.ToString().Length == 5)
        {
            price /= 100;
            price *= 100;
            Debug.Log("Price " + price.ToString());
        }
        else if (price.ToString().Length == 6)
        {
            price /= 1000;
            price *= 1000;
            Debug.Log("Price " + price.ToString());
        }
        else if (price.ToString().Length == 7)
        {
            price /= 10000;
            price *= 10000;
            Debug.Log("Price " + price.ToString());
        }
        else if (price.ToString().Length == 8)
        {
            price /= 100000;
            price *= 100000;
            Debug.Log("Price " + price.ToString());
        }
        else if (price.ToString().Length == 9)
        {
            price /= 1000000;
            price *= 1000000;
            Debug.Log("Price " + price.ToString());
        }
        else if (price.ToString().Length == 10)
        {
            price /= 10000000;
            price *= 10000000;
            Debug.Log("Price " + price.ToString());
        }

        // Prices with 1–3 digits or more than 10 digits come back unchanged.
        return price;
    }
}
