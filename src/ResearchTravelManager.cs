/*
 * Runs the tourist-spot research popup and the visitors that walk on the planet. Awake collects
 * the slot rows, the visitor objects and the pooled diamond pop-ups from the hierarchy, and
 * numbers slots and visitors in hierarchy order. Start registers the manager on GameManager, which
 * ResearchTravelSlot and TouristAction use to reach it. While enabled, it re-checks every slot's
 * affordability once a second. Slot upgrades call ActiveUpgradeViewEff for a three-second level-up
 * banner, and an upgrade of slot 0 runs TouristCoru to send visitors away and bring back the new
 * number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ResearchTravelManager
/// 
/// 연구팝업_관광지 매니저
/// </summary>
public class ResearchTravelManager : MonoBehaviour
{
	TextData textData;
    public GameObject researchPop_Grid;                                 //---> Grid
    public GameObject Tourists, TravelDutyFreeEffs;                     //---> 방문자 부모, 면세점 획득 다이아 부모

    public UISprite SpritePopBack, SpriteBack, SpriteIcon;              //---> 스프라이트_팝업_배경, 스프라이트_연출_배경, 스프라이트_아이콘
    public UILabel LabelName, LabelLevelUpText, LabelTourist;           //---> 레이블_이름, 레이블_레벨_업_텍스트, 레이블_방문자

    public GameObject UpgradeViewEff;                                   //---> 업그레이드 연출 이펙트

    public List<GameObject> researchTravelSlotList = new List<GameObject>();//---> 연구 슬롯 리스트
    public List<GameObject> touristList = new List<GameObject>();       //---> 방문자 리스트
    public List<GameObject> DutyFreeGetDiaList = new List<GameObject>();//---> 면세점 획득 다이아 리스트

    void Awake()
    {
        // The true argument includes inactive children. The result starts with the grid's own
        // Transform, then lists descendants in hierarchy order. That order fixes each slot's
        // slotNum, and so which research it shows.
        Transform[] transChildList = researchPop_Grid.GetComponentsInChildren<Transform>(true);
        int slotNum = 0;

        for (int i = 0; i < transChildList.Length; i++)
        {
            //---> 슬롯 체크
            if (transChildList[i].CompareTag("TravelSlot"))
            {
                researchTravelSlotList.Add(transChildList[i].gameObject);
                // slotNum counts only tagged objects, so untagged children in between leave no
                // gaps: the third tagged slot gets 2.
                researchTravelSlotList[slotNum].GetComponent<ResearchTravelSlot>().slotNum = slotNum;
                slotNum++;
            }
        }

		transChildList = Tourists.GetComponentsInChildren<Transform>(true);
		slotNum = 0;

		for (int i = 0; i < transChildList.Length; i++)
		{
			//---> 슬롯 체크
			if (transChildList[i].CompareTag("Tourist"))
			{
				touristList.Add(transChildList[i].gameObject);
				touristList[slotNum].GetComponent<TouristAction>().slotNum = slotNum;
				slotNum++;
			}
		}

		// Every visitor starts hidden. LoadTourist turns on only those whose saved entry still
		// holds diamonds.
		for (int i = 0; i < touristList.Count; i++)
		{
			touristList [i].SetActive (false);
		}

		// Index 0 of this array is TravelDutyFreeEffs itself, so the loop below skips it and pools
		// the descendants that follow.
		transChildList = TravelDutyFreeEffs.GetComponentsInChildren<Transform>(true);

		for (int i = 0; i < transChildList.Length; i++)
		{
			//---> 슬롯 체크
			if(i!=0)DutyFreeGetDiaList.Add(transChildList[i].gameObject);
		}
    }

    void Start()
    {
		textData = GameManager.Instance.textData;

        // Other scripts reach this manager only through this field, so it is available only once
        // this Start has run.
        GameManager.Instance.researchTravelManager = this;

        StartCoroutine("LoadTourist");
    }

	/// <summary>
	/// Matches saved visitor data to visitor objects by index, so GameManager's touristList must be
	/// no longer than this one. Each visitor turned on is followed by a 0.1–0.3 s wait, so they
	/// appear staggered. A visitor with 0 diamonds stays hidden.
	/// </summary>
	public IEnumerator LoadTourist()
	{
		for (int i = 0; i < GameManager.Instance.touristList.Count; i++) 
		{
			if (0 < GameManager.Instance.touristList [i].dia)
			{
				touristList[i].SetActive(true);

				float timer = Random.Range(0.1f, 0.3f);

				yield return new WaitForSeconds(timer);
			}

		}
	}

    /// <summary>
    /// 관광지 방문자 일괄 출입
    /// </summary>
    public IEnumerator TouristCoru()
    {
        // Active visitors are sent away 0.1 s apart. LeavePlanet takes 0.5 s plus a 2 s walk
        // before a visitor turns itself off, so the 4 s wait lets every one finish leaving before
        // the refill.
        for (int i = 0; i < touristList.Count; i++)
        {
            if (touristList[i].activeSelf)
            {
                touristList[i].GetComponent<TouristAction>().LeavePlanet();
                yield return new WaitForSeconds(0.1f);
            }
        }

        yield return new WaitForSeconds(4f);

        List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[0];
        int level = GameManager.Instance.researchTravelLevelList[0];
		LabelTourist.text = textData.Texts[418].text + " " + nowInfoList[level].value + textData.Texts[419].text;

        // Turns on the first value visitors that are off, one per frame. With value 5, indices 0
        // to 4 are checked, so touristList needs at least that many objects. Reactivated visitors
        // refill their diamonds in their own OnEnable.
        for (int i = 0; i < nowInfoList[level].value; i++)
        {
            if (!touristList[i].activeSelf)
            {
                touristList[i].SetActive(true); yield return null;
            }
        }
    }

	void OnEnable()
	{
		// Unity stops an object's coroutines when it is disabled, so the polling loop has to be
		// started again on each enable.
		StartCoroutine ("BuyChkCoru");
	}

	public IEnumerator BuyChkCoru()
	{
		// Loops until the object is disabled. The first check comes one second after enabling, not
		// at once.
		while (true) 
		{
			yield return new WaitForSeconds (1f);	//1초에 한번씩 호출 

			BuyChk (); //구매 여부 확인
		}
	}

    /// <summary>
    /// 슬롯 구매여부 확인
    /// </summary>
    public void BuyChk()
    {
        for (int i = 0; i < researchTravelSlotList.Count; i++) researchTravelSlotList[i].GetComponent<ResearchTravelSlot>().BuyChk();
    }

    /// <summary>
    /// 업그레이드 이펙트 표시
    /// </summary>
    /// <param name="slotNum">슬롯 번호</param>
    public void ActiveUpgradeViewEff(int slotNum)
    {
        // The banner takes its background colour from the popup background on every upgrade.
        if (!UpgradeViewEff.activeSelf) UpgradeViewEff.SetActive(true);
        SpriteBack.color = SpritePopBack.color;
        //---> 아이콘 변경

        switch (slotNum)
        {


            // Cases 0 to 4 all name the icon by slot number plus one; for example, slot 2 uses
            // ResearchTravelIcon3. Any other slot number keeps the icon from the previous upgrade.
            case 0:
                SpriteIcon.spriteName = "ResearchTravelIcon" + (slotNum+1);
                break;

            case 1:
                SpriteIcon.spriteName = "ResearchTravelIcon" + (slotNum+1);
                break;

            case 2:
                SpriteIcon.spriteName = "ResearchTravelIcon" + (slotNum+1);
                break;

            case 3:
                SpriteIcon.spriteName = "ResearchTravelIcon" + (slotNum+1);
                break;

            case 4:
                SpriteIcon.spriteName = "ResearchTravelIcon" + (slotNum+1);
                break;

            default:
                break;
        }

        // Each tween is reset before being enabled, so it replays from the start even if it is
        // still running.
        SpriteIcon.GetComponent<TweenScale>().ResetToBeginning();
        SpriteIcon.GetComponent<TweenScale>().enabled = true;
        //---> 레벨업 효과 연출
        List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[slotNum];

        LabelName.text = nowInfoList[0].name;
        LabelLevelUpText.text = "LEVEL UP!!";
        LabelName.GetComponent<TweenScale>().ResetToBeginning();
        LabelName.GetComponent<TweenScale>().enabled = true;
        LabelLevelUpText.GetComponent<TweenScale>().ResetToBeginning();
        LabelLevelUpText.GetComponent<TweenScale>().enabled = true;

        // Stopping first restarts the three-second timer, so the banner hides three seconds after
        // the latest upgrade, not the first. Both calls use the string form, which is what lets
        // StopCoroutine find the running instance.
        StopCoroutine("DisableEff");
        StartCoroutine("DisableEff");
    }

    /// <summary>
    /// UpgradeViewEff 끄기
    /// </summary>
    /// <returns></returns>
    IEnumerator DisableEff()
    {
        yield return new WaitForSeconds(3f);
        if (UpgradeViewEff.activeSelf) UpgradeViewEff.SetActive(false);
    }

    public void DutyFree_GetDia_Eff(int value)
    {
        // Uses the first pooled pop-up that is off. If every one is showing, this gain gets no
        // pop-up, although the caller has already added the diamonds.
        for(int i = 0; i < DutyFreeGetDiaList.Count; i++)
        {
            if(!DutyFreeGetDiaList[i].activeSelf)
            {
                DutyFreeGetDiaList[i].SetActive(true);

                
                DutyFreeGetDiaList[i].transform.Find("LabelText").GetComponent<UILabel>().text = textData.Texts[420].text;
                DutyFreeGetDiaList[i].transform.Find("LabelValue").GetComponent<UILabel>().text = "+" + value.ToString("n0");

                DutyFreeGetDiaList[i].GetComponent<TweenPosition>().ResetToBeginning();
                DutyFreeGetDiaList[i].GetComponent<TweenPosition>().enabled = true;

                DutyFreeGetDiaList[i].transform.Find("Sprite").GetComponent<TweenColor>().ResetToBeginning();
                DutyFreeGetDiaList[i].transform.Find("Sprite").GetComponent<TweenColor>().enabled = true;

                DutyFreeGetDiaList[i].transform.Find("Sprite (1)").GetComponent<TweenColor>().ResetToBeginning();
                DutyFreeGetDiaList[i].transform.Find("Sprite (1)").GetComponent<TweenColor>().enabled = true;

                DutyFreeGetDiaList[i].transform.Find("LabelText").GetComponent<TweenColor>().ResetToBeginning();
                DutyFreeGetDiaList[i].transform.Find("LabelText").GetComponent<TweenColor>().enabled = true;

                DutyFreeGetDiaList[i].transform.Find("LabelValue").GetComponent<TweenColor>().ResetToBeginning();
                DutyFreeGetDiaList[i].transform.Find("LabelValue").GetComponent<TweenColor>().enabled = true;

                break;
            }
        }
    }
}
