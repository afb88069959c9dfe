/*
 * Every 20 seconds, unless noBuildNeedWaterFlag is set, gives experience and a dia payout for the
 * slot that parents this object. It uses the level table in buildDic[8] and the slot's level and
 * workers from buildSlotDataList.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BuildMartAction : MonoBehaviour {

	int slotNum;
	int value;
	void OnEnable()
	{		
		StartCoroutine ("GetTaxCoru");
	}
	public IEnumerator GetTaxCoru(){

		while (true) {
			yield return new WaitForSeconds(20.0f);
			
			if(GameManager.Instance.gameInfo.noBuildNeedWaterFlag == false)
			{
				int slotNum = gameObject.transform.parent.GetComponent<BuildGameSlot>().slotNum;
				int level = GameManager.Instance.buildSlotDataList[slotNum].level;
				// A tenth of the level with a floor of 1, cut to a whole number when cast: level
				// 25 gives 2, level 5 gives 1.
				float exp = (GameManager.Instance.buildSlotDataList[slotNum].level) * 0.1f;
				if(exp < 1)
				{
					exp = 1;	
				}
				GameManager.Instance.gameInfo.nowExp += (long)exp;
				GameManager.Instance.exp.ExpBarChk();
				List<BuildInfo> tempList = GameManager.Instance.buildDic[8];
				float needHuman = GameManager.Instance.buildSlotDataList[slotNum].needHuman;

				// Works out to value × needHuman / maxHuman, so 50 × 3 / 10 = 15. Zero workers
				// give 0 and skip the payout.
				float tempDia = (tempList[level].value / 100.0f) * (needHuman / tempList[level].maxHuman * 100.0f);
				if(tempDia > 0)
				{
					Debug.Log("슬롯 번호 " + slotNum + "   레벨 " + level + "    획득할 다이아 " + tempDia );
					GameManager.Instance.gameInfo.dia += (long)tempDia;
					GameManager.Instance.resourceChk.ViewInfo();
					GameManager.Instance.resourceChk.DiaTween();		
					gameObject.transform.parent.GetComponent<BuildGameSlot>().ActionGetDiaEff((int)tempDia);
					float waitTimer = gameObject.transform.parent.GetComponent<BuildGameSlot>().GetDiaEff.GetComponent<TweenPosition>().duration;
					// After a payout the loop also waits out the effect tween plus one second, so
					// the next 20-second wait starts after the animation.
					yield return new WaitForSeconds(waitTimer+1.0f);
				}
			}

		}
	}
}
