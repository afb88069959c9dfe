/*
 * Factory building. On Awake it gathers its child objects and hides them, and BuildAction later
 * shows one per level. While active, every 20 seconds it grants experience and diamonds based on
 * the slot's level and staffing from buildDic[2]. Once the diamond effect has played, it rolls a
 * chance for one extra ruby. None of this happens while noBuildNeedWaterFlag is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class BuildFactoryAction : MonoBehaviour {

    public List<GameObject> FactoryList = new List<GameObject>();

    void Awake()
    {
        // Includes inactive children and this object's own Transform; objects tagged BuildObj are
        // left out, and everything else is hidden and becomes a level piece, in hierarchy order.
        Transform[] getAllObj = gameObject.GetComponentsInChildren<Transform>(true);

        for (int i = 0; i < getAllObj.Length; i++)
        {
            if (getAllObj[i].CompareTag("BuildObj"))
                continue;

            FactoryList.Add(getAllObj[i].gameObject);
        }

        for (int i = 0; i < FactoryList.Count; i++)
        {
            FactoryList[i].SetActive(false);
        }
    }

    public void OnEnable()
    {
        StartCoroutine("GetTaxCoru");
    }

    IEnumerator GetTaxCoru()
    {
        while (true)
        {
            yield return new WaitForSeconds(20);
            if (GameManager.Instance.gameInfo.noBuildNeedWaterFlag == false)
            {
                int slotNum = gameObject.transform.parent.GetComponent<BuildGameSlot>().slotNum;
                int level = GameManager.Instance.buildSlotDataList[slotNum].level;
                float exp = GameManager.Instance.buildSlotDataList[slotNum].level * 0.1f;
                if (exp < 1)
                    exp = 1;

                GameManager.Instance.gameInfo.nowExp += (long)exp;
                GameManager.Instance.exp.ExpBarChk();

                List<BuildInfo> getList = GameManager.Instance.buildDic[2];

                float needHuman = GameManager.Instance.buildSlotDataList[slotNum].needHuman;
                // Same formula as the ruby building but not rounded up; the cast to long
                // truncates, so 7.5 becomes 7 diamonds.
                float tempDia = getList[level].value / 100f * (needHuman / getList[level].maxHuman * 100);
                if (tempDia > 0)
                {
                    Debug.Log("슬롯 번호 " + slotNum + "   레벨 " + level + "    획득할 다이아 " + tempDia);
                    GameManager.Instance.gameInfo.dia += (long)tempDia;

                    GameManager.Instance.resourceChk.ViewInfo();
                    GameManager.Instance.resourceChk.DiaTween();

                    gameObject.transform.parent.GetComponent<BuildGameSlot>().ActionGetDiaEff((int)tempDia);

                    float waitTimer = gameObject.transform.parent.GetComponent<BuildGameSlot>().GetDiaEff.GetComponent<TweenPosition>().duration;

                    yield return new WaitForSeconds(waitTimer + 1);

                    // The ruby chance is half the level in percent, e.g. level 10 gives 5%; the
                    // roll happens only after a diamond payout and its effect wait.
                    float getRubyPer = level / 2f;

                    float tempPer = Random.Range(0f, 100f);

                    Debug.Log("선택된 확률 : " + tempPer + "  루비 획득 확률 : " + getRubyPer + "%");
                    if (tempPer <= getRubyPer)
                    {
                        GameManager.Instance.gameInfo.ruby += 1;

                        GameManager.Instance.resourceChk.ViewInfo();
                        GameManager.Instance.resourceChk.RubyTween();

                        gameObject.transform.parent.GetComponent<BuildGameSlot>().ActionGetRubyEff(1);
                    }
                }
            }
           
        }
       
    }
    
    /// <summary>
    /// Shows the first level pieces; level must not exceed FactoryList.Count, and pieces already
    /// shown stay visible if a lower level is passed.
    /// </summary>
    public void BuildAction(int level)
    {
        for (int i = 0; i < level; i++)
        {
            if (FactoryList[i].activeSelf == false)
            {
                FactoryList[i].SetActive(true);
            }
               
        }
    }

}
