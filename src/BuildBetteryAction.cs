/*
 * Every 30 seconds while its building is active, grants experience and rubies scaled by the slot's
 * level and staffing, unless noBuildNeedWaterFlag is set. The slot number comes from the parent
 * BuildGameSlot, and the per-level figures come from buildDic[9].
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuildBetteryAction : MonoBehaviour {

    private int slotNum;
    private int value;

    void OnEnable()
    {
        StartCoroutine("GetTaxCoru");
    }

    public IEnumerator GetTaxCoru()
    {
        while (true)
        {
            yield return new WaitForSeconds(30);
            if (GameManager.Instance.gameInfo.noBuildNeedWaterFlag == false)
            {
                int slotNum = gameObject.transform.parent.GetComponent<BuildGameSlot>().slotNum;
                int level = GameManager.Instance.buildSlotDataList[slotNum].level;
                // Experience is a tenth of the level with a minimum of 1, truncated by the cast:
                // level 25 gives 2.
                float exp = GameManager.Instance.buildSlotDataList[slotNum].level * 0.1f;
                if (exp < 1)
                    exp = 1;

                GameManager.Instance.gameInfo.nowExp += (long)exp;
                GameManager.Instance.exp.ExpBarChk();

                List<BuildInfo> getList = GameManager.Instance.buildDic[9];

                float needHuman = GameManager.Instance.buildSlotDataList[slotNum].needHuman;
                // Reduces to value * needHuman / maxHuman, rounded up: value 10 with 3 of 4
                // workers gives 7.5, then 8.
                float tempRuby = getList[level].value / 100f * (needHuman / getList[level].maxHuman * 100);
                tempRuby = Mathf.Ceil(tempRuby);
                if (tempRuby > 0)
                {
                    Debug.Log("슬롯 번호 " + slotNum + "   레벨 " + level + "    획득할 루비 " + tempRuby);
                    GameManager.Instance.gameInfo.ruby += (long)tempRuby;

                    GameManager.Instance.resourceChk.ViewInfo();
                    GameManager.Instance.resourceChk.RubyTween();

                    gameObject.transform.parent.GetComponent<BuildGameSlot>().ActionGetRubyEff((int)tempRuby);

                    float waitTimer = gameObject.transform.parent.GetComponent<BuildGameSlot>().GetRubyEff.GetComponent<TweenPosition>().duration;
                    // After a payout, the next 30-second wait starts only when the ruby effect has
                    // finished, plus one second.
                    yield return new WaitForSeconds(waitTimer + 1);
                }
            }
        }
    }
}
