/*
 * Every 10 seconds, unless noBuildNeedWaterFlag is set, gives experience and adds water for the
 * parent slot. The amount comes from the table in buildDic[7], scaled by how many of the level's
 * workers are assigned.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BuildParkAction : MonoBehaviour {

	int slotNum;
	int value;
	void OnEnable()
	{		
		StartCoroutine ("GetTaxCoru");
	}
	public IEnumerator GetTaxCoru(){

		while (true) {
			yield return new WaitForSeconds(10.0f);
			
			if(GameManager.Instance.gameInfo.noBuildNeedWaterFlag == false)
			{
				int slotNum = gameObject.transform.parent.GetComponent<BuildGameSlot>().slotNum;
				int level = GameManager.Instance.buildSlotDataList[slotNum].level;
				// Level × 0.1 with a floor of 1, cut when cast to long: level 14 gives 1, level 30
				// gives 3.
				float exp = (GameManager.Instance.buildSlotDataList[slotNum].level) * 0.1f;
				if(exp < 1)
				{
					exp = 1;	
				}
				GameManager.Instance.gameInfo.nowExp += (long)exp;
				GameManager.Instance.exp.ExpBarChk();
				List<BuildInfo> tempList = GameManager.Instance.buildDic[7];
				float needHuman = GameManager.Instance.buildSlotDataList[slotNum].needHuman;

				// Works out to value × needHuman / maxHuman, so 20 × 4 / 8 = 10.
				float tempWater = (tempList[level].value / 100.0f) * (needHuman / tempList[level].maxHuman * 100.0f);
				// Water is only added while nowWater is below maxWater. The amount itself is not
				// trimmed, so a payout can end above maxWater.
				if(GameManager.Instance.gameInfo.nowWater < GameManager.Instance.gameInfo.maxWater && tempWater > 0)
				{
					Debug.Log("슬롯 번호 " + slotNum + "   레벨 " + level + "    획득할 물 " + tempWater );
					GameManager.Instance.gameInfo.nowWater += (long)tempWater;
					GameManager.Instance.resourceChk.ViewInfo();
					GameManager.Instance.resourceChk.WaterTween();		
					gameObject.transform.parent.GetComponent<BuildGameSlot>().ActionGetWaterEff((int)tempWater);
					float waitTimer = gameObject.transform.parent.GetComponent<BuildGameSlot>().GetWaterEff.GetComponent<TweenPosition>().duration;
					// Waits for the water effect tween plus one second before the next 10-second
					// wait begins.
					yield return new WaitForSeconds(waitTimer+1.0f);
				}
			}

		}
	}
}
