/*
 * Collects colony income and drives the colony popups. Awake numbers the tagged place slots and
 * their matching detail views by hierarchy order, so one slot index picks the same place in both
 * lists. ActivePop uses that index to open either the buy or the grow popup and show a single
 * view. A coroutine started in Start waits for an interval taken from research entry 9,
 * recalculates the income through CalMoreRuby and credits it to the player's ruby. ViewInfo also
 * calls CalMoreRuby, and every call adds experience as well as rebuilding the income total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaceManager : MonoBehaviour
{
    private TextData textData;

    /// <summary>
    /// Floating label that is replayed with a color tween each time income is credited.
    /// </summary>
    public GameObject LabelGetPlaceRuby;

    public GameObject PlacePop;
    public GameObject ScrollViewPlace;
    public UILabel LabelTitle;
    public UILabel LabelExplanation;
    public UILabel LabelInfo;

    public GameObject PlacePopObj;

    public GameObject BuyPlace;
    public GameObject GrowPlace;

    /// <summary>
    /// Filled in Awake; each index equals the slotNum written into that object's PlaceGameSlot.
    /// </summary>
    public List<GameObject> placeSlotList = new List<GameObject>();
    /// <summary>
    /// Filled in Awake; each index equals that view's PlaceAction.placeSlotNum, so ActiveBuild can
    /// show view i for slot i.
    /// </summary>
    public List<GameObject> placeViewList = new List<GameObject>();

    /// <summary>
    /// Total income per collection, rebuilt from zero by every CalMoreRuby call.
    /// </summary>
    private long ruby;



    private void Awake()
    {
        // The true argument includes inactive children, so hidden slots are numbered too; order
        // follows the hierarchy, and the first tagged object gets 0.
        Transform[] childList = PlacePop.GetComponentsInChildren<Transform>(true);
        int slotCnt = 0;

        for (int a = 0; a < childList.Length; a++)
        {
            if (childList[a].CompareTag("Place"))
            {
                placeSlotList.Add(childList[a].gameObject);
                placeSlotList[slotCnt].GetComponent<PlaceGameSlot>().slotNum = slotCnt;
                slotCnt++;
            }
        }

        // Numbered with a fresh counter in the same way; the slot and view lists only line up if
        // both hierarchies list the places in the same order.
        childList = ScrollViewPlace.GetComponentsInChildren<Transform>(true);
        slotCnt = 0;

        for (int a = 0; a < childList.Length; a++)
        {
            if (childList[a].CompareTag("Place"))
            {
                placeViewList.Add(childList[a].gameObject);
                placeViewList[slotCnt].GetComponent<PlaceAction>().placeSlotNum = slotCnt;
                slotCnt++;
            }
        }
    }



    private void Start()
    {
        // Registers itself as GameManager.Instance.placeManager; Start runs after every Awake, so
        // both lists are already filled.
        GameManager.Instance.placeManager = this;
        textData = GameManager.Instance.textData;
        ViewInfo();
        // Started only here, so once this object is deactivated the coroutine stops and later
        // activations do not restart it.
        StartCoroutine(nameof(PlaceGetRubyCoru));
    }

    public void ViewInfo()
    {
        LabelTitle.text = textData.Texts[15].text;
        LabelExplanation.text = textData.Texts[16].text;

        // Refreshes ruby before the label is built; this call also adds experience.
        CalMoreRuby();

        // Research entry 9 at its current level supplies the value shown here, the same value the
        // coroutine waits in seconds.
        List<ResearchInfo> researchInfo = GameManager.Instance.researchDic[9];
        int level = GameManager.Instance.researchLevelList[9];

        if (ruby > 0)
        {
            // n0 adds group separators, e.g. 12345 shows as 12,345 in an English culture.
            LabelInfo.text = researchInfo[level].value + textData.Texts[231].text + " " + textData.Texts[6].text + " +" + ruby.ToString("n0");
        }
        else
        {
            // Zero income gets its own message instead of a +0 amount.
            LabelInfo.text = textData.Texts[233].text;
        }
    }



    public void ActivePop(int slotNum)
    {
        if (PlacePopObj.activeSelf == false)
        {
            PlacePopObj.SetActive(true);
        }

        // Both popups are closed first so that whichever one is chosen goes through a fresh
        // activation.
        if (BuyPlace.activeSelf == true)
        {
            BuyPlace.SetActive(false);
        }

        if (GrowPlace.activeSelf == true)
        {
            GrowPlace.SetActive(false);
        }

        // A level above zero counts as owned and opens the grow popup; level zero opens the buy
        // popup.
        if (GameManager.Instance.placeBuyList[slotNum].level > 0)
        {
            // The slot number is set before SetActive so the popup already holds it when it
            // becomes active.
            GrowPlace.GetComponent<PlaceGrowPop>().placeSlotNum = slotNum;
            if (GrowPlace.activeSelf == false)
            {
                GrowPlace.SetActive(true);
            }
        }
        else
        {
            Debug.Log(slotNum);
            BuyPlace.GetComponent<PlaceBuyPop>().slotNum = slotNum;
            if (BuyPlace.activeSelf == false)
            {
                BuyPlace.SetActive(true);
            }
        }

        ActiveBuild(slotNum);
    }

    public void ActiveBuild(int slotNum)
    {
        // Hides every view and then shows only the one for slotNum; an index outside placeViewList
        // throws.
        for (int i = 0; i < placeViewList.Count; i++)
        {
            if (placeViewList[i].activeSelf == true)
            {
                placeViewList[i].SetActive(false);
            }
        }

        placeViewList[slotNum].SetActive(true);
    }



    public void DisableObj()
    {
        if (PlacePopObj.activeSelf == true)
        {
            PlacePopObj.SetActive(false);
        }

        if (BuyPlace.activeSelf == true)
        {
            BuyPlace.SetActive(false);
        }

        if (GrowPlace.activeSelf == true)
        {
            GrowPlace.SetActive(false);
        }
    }



    private IEnumerator PlaceGetRubyCoru()
    {
        while (true)
        {
            // The interval is read again on every pass, so a research level change applies from
            // the next wait.
            List<ResearchInfo> researchInfo = GameManager.Instance.researchDic[9];
            int level = GameManager.Instance.researchLevelList[9];

            float timer = researchInfo[level].value;
            Debug.Log("식민지 세금 걷는 시간  " + timer);
            yield return new WaitForSeconds(timer);

            // Recomputes the income right before paying it, so newly bought or grown places count
            // at once; this also grants experience.
            CalMoreRuby();

            if (ruby > 0)
            {
                //식민지의 세금이 화면에 표시됨
                if (LabelGetPlaceRuby.activeSelf == false)
                {
                    LabelGetPlaceRuby.SetActive(true);
                }
                // Rewinding the tween lets it replay from the start on every payout.
                LabelGetPlaceRuby.GetComponent<TweenColor>().ResetToBeginning();
                LabelGetPlaceRuby.GetComponent<TweenColor>().enabled = true;
                LabelGetPlaceRuby.GetComponent<UILabel>().text = textData.Texts[232].text + "\n" + textData.Texts[6].text + " +" + ruby.ToString("n0");

                // Adds the whole amount to the saved ruby total, then refreshes the resource
                // display and plays its ruby tween.
                GameManager.Instance.gameInfo.ruby += ruby;
                GameManager.Instance.resourceChk.ViewInfo();
                GameManager.Instance.resourceChk.RubyTween();
                Debug.Log("총 식민지 루비 " + ruby);
            }
        }
    }

    /// <summary>
    /// Sums the value of each place at its current level over nine place groups. Example: two
    /// places whose level entries hold 150.7 and 200 give 150 + 200 = 350, because each value is
    /// truncated by the long cast before it is added.
    /// </summary>
    public void CalMoreRuby()
    {
        List<PlaceInfo> placeInfo;
        int level = 0;

        ruby = 0;

        // Each group is read by index from 0 to Count-1, and the matching LevelList entry picks
        // the row in that place's per-level list.
        for (int i = 0; i < GameManager.Instance.place_1_Dic.Count; i++)
        {
            placeInfo = GameManager.Instance.place_1_Dic[i];
            level = GameManager.Instance.place_1_LevelList[i];

            ruby += (long)placeInfo[level].value;
        }

        for (int i = 0; i < GameManager.Instance.place_2_Dic.Count; i++)
        {
            placeInfo = GameManager.Instance.place_2_Dic[i];
            level = GameManager.Instance.place_2_LevelList[i];

            ruby += (long)placeInfo[level].value;
        }

        for (int i = 0; i < GameManager.Instance.place_3_Dic.Count; i++)
        {
            placeInfo = GameManager.Instance.place_3_Dic[i];
            level = GameManager.Instance.place_3_LevelList[i];

            ruby += (long)placeInfo[level].value;
        }

        for (int i = 0; i < GameManager.Instance.place_4_Dic.Count; i++)
        {
            placeInfo = GameManager.Instance.place_4_Dic[i];
            level = GameManager.Instance.place_4_LevelList[i];

            ruby += (long)placeInfo[level].value;
        }

        for (int i = 0; i < GameManager.Instance.place_5_Dic.Count; i++)
        {
            placeInfo = GameManager.Instance.place_5_Dic[i];
            level = GameManager.Instance.place_5_LevelList[i];

            ruby += (long)placeInfo[level].value;
        }

        for (int i = 0; i < GameManager.Instance.place_6_Dic.Count; i++)
        {
            placeInfo = GameManager.Instance.place_6_Dic[i];
            level = GameManager.Instance.place_6_LevelList[i];

            ruby += (long)placeInfo[level].value;
        }

        for (int i = 0; i < GameManager.Instance.place_7_Dic.Count; i++)
        {
            placeInfo = GameManager.Instance.place_7_Dic[i];
            level = GameManager.Instance.place_7_LevelList[i];

            ruby += (long)placeInfo[level].value;
        }

        for (int i = 0; i < GameManager.Instance.place_8_Dic.Count; i++)
        {
            placeInfo = GameManager.Instance.place_8_Dic[i];
            level = GameManager.Instance.place_8_LevelList[i];

            ruby += (long)placeInfo[level].value;
        }

        for (int i = 0; i < GameManager.Instance.place_9_Dic.Count; i++)
        {
            placeInfo = GameManager.Instance.place_9_Dic[i];
            level = GameManager.Instance.place_9_LevelList[i];

            ruby += (long)placeInfo[level].value;
        }

        // level still holds the last level read, from the final place of group 9, or 0 when every
        // group is empty. Example: level 25 gives 2.5, added as 2; level 5 gives 0.5, raised to 1,
        // so each call adds at least 1 experience.
        float exp = level * 0.1f;

        if (exp < 1)
        {
            exp = 1;
        }
        Debug.Log("식민지 경험치 " + (long)exp);
        // Experience is added first, then ExpBarChk updates the bar.
        GameManager.Instance.gameInfo.nowExp += (long)exp;
        GameManager.Instance.exp.ExpBarChk();
    }
}
