/*
 * Runs a house building placed under a BuildGameSlot parent. Awake collects every descendant
 * without BuildObj or a human tag as a house piece and hides it, and collects the
 * HouseHuman-tagged objects under HouseHumans. BuildAction reveals the first pieces by level.
 * While enabled, one coroutine pays experience and dia every 30 seconds. Another activates walking
 * humans over time, their number tied to the slot's level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuildHouseAction : MonoBehaviour 
{
	public GameObject HouseHumans;
	
	
	public List<GameObject> HouseList = new List<GameObject>();

	public List<GameObject> HumanList = new List<GameObject>();
	
	// Use this for initialization
	void Awake () 
	{
		// GetComponentsInChildren also returns this object itself, so it too passes through the
		// same tag filters.
		Transform[] child = gameObject.GetComponentsInChildren<Transform>(true);
		
		for (int i = 0; i < child.Length; i++) 
		{
			if (child[i].CompareTag("BuildObj"))
				continue ;

			if (child[i].CompareTag("HouseHumanS") || child[i].CompareTag("HouseHuman") || child[i].CompareTag("HouseHumanImg"))
				continue ;
			
			HouseList.Add (child[i].gameObject);
		}
		
		for( int i = 0; i < HouseList.Count; i++)
		{
			HouseList[i].SetActive (false);
		}

		
		child = HouseHumans.GetComponentsInChildren<Transform>(true);
		
		for (int i = 0; i < child.Length; i++) 
		{
			if (!child[i].CompareTag("HouseHuman"))
				continue ;
			
			HumanList.Add (child[i].gameObject);
		}
	}

	public void OnEnable()
	{
		StartCoroutine("GetTaxCoru");
		StartCoroutine("HouseHumanCoru");
	}

	private IEnumerator GetTaxCoru()
	{
		while (true)
		{
			yield return new WaitForSeconds(30);

			if( !GameManager.Instance.gameInfo.noBuildNeedWaterFlag )
			{
				// The slot number is read from the parent each tick, so this object must stay
				// under a BuildGameSlot.
				int slotNum = gameObject.transform.parent.GetComponent<BuildGameSlot>().slotNum;


				int level = GameManager.Instance.buildSlotDataList[slotNum].level;



				// Experience equals level × 0.1, raised to at least 1 and truncated. Level 25
				// gives 2.5, which becomes 2. Level 5 gives 0.5, which becomes 1.
				float getPoint = GameManager.Instance.buildSlotDataList[slotNum].level;
				getPoint *= 0.1f;
				if( getPoint < 1)
					getPoint = 1; 
				GameManager.Instance.gameInfo.nowExp += (long)getPoint;
				GameManager.Instance.exp.ExpBarChk();




				List<BuildInfo> list = GameManager.Instance.buildDic[0];



				// buildDic[0] is indexed by the slot's level to get the dia paid per tick.
				int getDia = (int)list[level].value;

				// A zero value skips the dia and its popup, but the experience above is still
				// granted.
				if (getDia > 0)
				{
					Debug.Log ("슬롯 번호 " + slotNum + "   레벨 " + level + "    획득할 다이아 " + getDia);
					
					GameManager.Instance.gameInfo.dia += getDia;
					GameManager.Instance.resourceChk.ViewInfo();
					GameManager.Instance.resourceChk.DiaTween();
					
					gameObject.transform.parent.GetComponent<BuildGameSlot>().ActionGetDiaEff(getDia);
				}
			}
			else
			{
				Debug.Log("물이 부족함");
			}
		}
	}

	public void BuildAction(int level)
	{
		// Only reveals pieces, never hides any. level must not exceed HouseList.Count.
		for (int i = 0; i < level; i++)
		{
			if (!HouseList[i].activeSelf)
			{
				HouseList[i].SetActive(true);
			}
		}
	}


	public IEnumerator HouseHumanCoru()
	{
		yield return new WaitForSeconds(3);
		while (true)
		{
			int slotNum = gameObject.transform.parent.GetComponent<BuildGameSlot>().slotNum;
			// Half the level, rounded down: level 7 allows 3 humans, capped at the list size.
			int humanCount = GameManager.Instance.buildSlotDataList[slotNum].level / 2;

			if( humanCount > HumanList.Count)
				humanCount = HumanList.Count;

			for (int i = 0; i < humanCount; i++)
			{
				// Humans already walking are skipped without a wait. Each newly activated one is
				// followed by a 1–2 second pause.
				if( HumanList[i].activeSelf )
					continue ;

				HumanList[i].SetActive(true);
				float tempTimer = Random.Range(1f, 2f);
				yield return new WaitForSeconds(tempTimer);
			}
			
			
			
			float timer = Random.Range(5f, 10f);
			yield return new WaitForSeconds(timer);
		}
	}
}
