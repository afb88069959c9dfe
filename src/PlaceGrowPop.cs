/*
 * Popup for one bought place that shows its total income and lists its upgrade slots. Awake
 * numbers the Slot-tagged children under Grid. OnEnable fills the title and sprite from
 * placeBuyList; ViewInfo then sums the current value of every building in the place, builds the
 * info text and hands placeSlotNum to each slot before each slot's own ViewInfo runs. OnDisable
 * resets placeSlotNum, so whoever opens the popup has to set it again first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlaceGrowPop : MonoBehaviour
{
    TextData textData;

    public GameObject Grid;
    public UISprite SpritePlace;
    public UILabel LabelTitle;
    public UILabel LabelInfo;
    /// <summary>
    /// Must be between 0 and 8 before the popup is enabled, because OnEnable indexes placeBuyList
    /// with it. -1 is the value OnDisable leaves behind.
    /// </summary>
    public int placeSlotNum;

    public List<GameObject> placeSlotList = new List<GameObject>();

    void Awake()
    {
        //하위 버튼 리스트
        Transform[] placeChilds = Grid.GetComponentsInChildren<Transform>(true);

        // slotCnt counts only tagged children, so untagged transforms between them leave no gaps.
        // Slots are numbered 0, 1, 2 in hierarchy order.
        int slotCnt = 0;
        //자식 오브젝트 추가
        for (int i = 0; i < placeChilds.Length; i++)
        {
            if (placeChilds[i].CompareTag("Slot"))
            {
                placeSlotList.Add(placeChilds[i].gameObject);
                placeSlotList[slotCnt].GetComponent<PlaceGrowSlot>().slotNum = slotCnt;
                slotCnt++;
            }
        }
    }

    void OnEnable()
    {
        gameObject.GetComponent<TweenScale>().ResetToBeginning();
        gameObject.GetComponent<TweenScale>().enabled = true;

        if (GameManager.Instance.textData != null)
        {
            textData = GameManager.Instance.textData;
        }

        LabelTitle.text = GameManager.Instance.placeBuyList[placeSlotNum].name;
        SpritePlace.spriteName = "Place" + (placeSlotNum + 1);
        SpritePlace.MakePixelPerfect();
        // Set after MakePixelPerfect, so this fixed scale is the last size change applied to the
        // sprite.
        SpritePlace.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        // Must run before the slot loop below, because it is where each slot receives placeSlotNum
        // before that slot's ViewInfo is called.
        ViewInfo();

        for (int i = 0; i < placeSlotList.Count; i++)
        {
            placeSlotList[i].GetComponent<PlaceGrowSlot>().ViewInfo();
        }
    }

    /// <summary>
    /// -1 matches no case in ViewInfo's switch, so the next opening cannot quietly reuse the
    /// previous place number.
    /// </summary>
    void OnDisable()
    {
        placeSlotNum = -1;
    }

    public void ViewInfo()
    {
        // totalValue stays 0 when placeSlotNum is outside 0 to 8, because no case runs.
        long totalValue = 0;
        List<PlaceInfo> infoList;
        int infoLv = 0;

        switch (placeSlotNum)
        {
            case 0:
                for (int i = 0; i < GameManager.Instance.place_1_Dic.Count; i++)
                {
                    infoList = GameManager.Instance.place_1_Dic[i];
                    infoLv = GameManager.Instance.place_1_LevelList[i];
                    // Each building adds the value stored for its current level, so a level-0
                    // building still adds its level-0 entry. Example: with levels [0, 2], where
                    // building 0's level-0 value is 0 and building 1's level-2 value is 150,
                    // totalValue is 150.
                    totalValue += (long)infoList[infoLv].value;
                }
                Debug.Log("식민지 루비 " + totalValue);
                break;

            case 1:
                for (int i = 0; i < GameManager.Instance.place_2_Dic.Count; i++)
                {
                    infoList = GameManager.Instance.place_2_Dic[i];
                    infoLv = GameManager.Instance.place_2_LevelList[i];
                    totalValue += (long)infoList[infoLv].value;
                }
                Debug.Log("식민지 루비 " + totalValue);
                break;

            case 2:
                for (int i = 0; i < GameManager.Instance.place_3_Dic.Count; i++)
                {
                    infoList = GameManager.Instance.place_3_Dic[i];
                    infoLv = GameManager.Instance.place_3_LevelList[i];
                    totalValue += (long)infoList[infoLv].value;
                }
                Debug.Log("식민지 루비 " + totalValue);
                break;

            case 3:
                for (int i = 0; i < GameManager.Instance.place_4_Dic.Count; i++)
                {
                    infoList = GameManager.Instance.place_4_Dic[i];
                    infoLv = GameManager.Instance.place_4_LevelList[i];
                    totalValue += (long)infoList[infoLv].value;
                }
                Debug.Log("식민지 루비 " + totalValue);
                break;

            case 4:
                for (int i = 0; i < GameManager.Instance.place_5_Dic.Count; i++)
                {
                    infoList = GameManager.Instance.place_5_Dic[i];
                    infoLv = GameManager.Instance.place_5_LevelList[i];
                    totalValue += (long)infoList[infoLv].value;
                }
                Debug.Log("식민지 루비 " + totalValue);
                break;

            case 5:
                for (int i = 0; i < GameManager.Instance.place_6_Dic.Count; i++)
                {
                    infoList = GameManager.Instance.place_6_Dic[i];
                    infoLv = GameManager.Instance.place_6_LevelList[i];
                    totalValue += (long)infoList[infoLv].value;
                }
                Debug.Log("식민지 루비 " + totalValue);
                break;

            case 6:
                for (int i = 0; i < GameManager.Instance.place_7_Dic.Count; i++)
                {
                    infoList = GameManager.Instance.place_7_Dic[i];
                    infoLv = GameManager.Instance.place_7_LevelList[i];
                    totalValue += (long)infoList[infoLv].value;
                }
                Debug.Log("식민지 루비 " + totalValue);
                break;

            case 7:
                for (int i = 0; i < GameManager.Instance.place_8_Dic.Count; i++)
                {
                    infoList = GameManager.Instance.place_8_Dic[i];
                    infoLv = GameManager.Instance.place_8_LevelList[i];
                    totalValue += (long)infoList[infoLv].value;
                }
                Debug.Log("식민지 루비 " + totalValue);
                break;

            case 8:
                for (int i = 0; i < GameManager.Instance.place_9_Dic.Count; i++)
                {
                    infoList = GameManager.Instance.place_9_Dic[i];
                    infoLv = GameManager.Instance.place_9_LevelList[i];
                    totalValue += (long)infoList[infoLv].value;
                }
                Debug.Log("식민지 루비 " + totalValue);
                break;
        }

        // Research entry 9 is looked up at its current level from researchLevelList, so that level
        // must be a valid index into this list.
        List<ResearchInfo> researchInfo = GameManager.Instance.researchDic[9];

        //연구번호[9] : 특허출원 : 식민지 수입 증가
        int researchLevel = GameManager.Instance.researchLevelList[9];
        // The payout interval in seconds, shown ahead of the income and not added to totalValue.
        float payInterval = researchInfo[researchLevel].value;

        // Example: payInterval 60 and totalValue 1500 give "60" + Texts[231] + " " + Texts[6] + "
        // +1,500". Only the total uses n0 grouping; payInterval uses the default float format.
        LabelInfo.text = payInterval.ToString() + textData.Texts[231].text + " " + textData.Texts[6].text + " +" + totalValue.ToString("n0");

        // Pushes the place number to every slot each time ViewInfo runs, so the slots match the
        // popup's current place after each call.
        for (int i = 0; i < placeSlotList.Count; i++)
        {
            placeSlotList[i].GetComponent<PlaceGrowSlot>().placeSlotNum = placeSlotNum;
        }
    }

    public void ViewBuild()//식민지 건물
    {

    }

    /// <summary>
    /// Closing goes through placeManager rather than deactivating this object directly.
    /// </summary>
    public void DisableObj()
    {
        GameManager.Instance.placeManager.DisableObj();
    }
}
