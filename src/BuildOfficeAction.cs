/*
 * Keeps a list of child objects that are shown one per level. Every 25 seconds, unless
 * noBuildNeedWaterFlag is set, it pays the parent slot experience and dia from the table in
 * buildDic[1], scaled by the share of workers assigned. After a payout it goes straight back to
 * the 25-second wait.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BuildOfficeAction : MonoBehaviour {
	
	public List<GameObject> OfficeList = new List<GameObject> ();

	void Awake()
	{
		// Passing true also returns inactive children, and the result holds this object's own
		// Transform too. Only objects tagged BuildObj are left out.
		Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>(true);
		foreach(Transform child in allChildren)
		{
			if(child.CompareTag("BuildObj"))
				continue;
			OfficeList.Add(child.gameObject);
		}
		// Every listed piece starts hidden, and BuildAction reveals them later.
		for(int i = 0 ; i < OfficeList.Count; i ++)
		{
			OfficeList[i].SetActive(false);
		}
	}
	public void OnEnable()
	{
		StartCoroutine ("GetTaxCoru");
	}
	IEnumerator GetTaxCoru(){
		while (true) {
			yield return new WaitForSeconds(25.0f);
			
			if(GameManager.Instance.gameInfo.noBuildNeedWaterFlag == false)
			{
				int slotNum = gameObject.transform.parent.GetComponent<BuildGameSlot>().slotNum;
				int level = GameManager.Instance.buildSlotDataList[slotNum].level;
				// A tenth of the level, at least 1, cut when cast to long: level 37 gives 3.
				float exp = (GameManager.Instance.buildSlotDataList[slotNum].level) * 0.1f;
				if(exp < 1)
				{
					exp = 1;	
				}
				GameManager.Instance.gameInfo.nowExp += (long)exp;
				GameManager.Instance.exp.ExpBarChk();
				List<BuildInfo> tempList = GameManager.Instance.buildDic[1];
				float needHuman = GameManager.Instance.buildSlotDataList[slotNum].needHuman;
				
				// Works out to value × needHuman / maxHuman, so 40 × 5 / 10 = 20. Any amount above
				// 0 is paid out.
				float tempDia = (tempList[level].value / 100.0f) * (needHuman / tempList[level].maxHuman * 100.0f);
				if(tempDia > 0)
				{
					Debug.Log("슬롯 번호 " + slotNum + "   레벨 " + level + "    획득할 다이아 " + tempDia );
					GameManager.Instance.gameInfo.dia += (long)tempDia;
					GameManager.Instance.resourceChk.ViewInfo();
					GameManager.Instance.resourceChk.DiaTween();		
					gameObject.transform.parent.GetComponent<BuildGameSlot>().ActionGetDiaEff((int)tempDia);
				}
			}
			
		}
	}
	public void BuildAction(int level)
	{
		// Shows the first level entries in order and leaves the rest as they are. level must not
		// exceed OfficeList.Count.
		for(int i = 0 ; i < level ; i ++)
		{
			if(OfficeList[i].activeSelf == false)
				OfficeList[i].SetActive(true);
		}
	}
}
