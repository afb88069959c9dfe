/*
 * Drives the highway scene: a pool of car objects, a spawn loop and toll payouts. Awake collects
 * the Slot-tagged descendants of Cars as the pool and hides every gate's tax label. Start
 * registers this instance on GameManager so that BuildHighWayCar and BuildHighWaySlot can reach
 * it. The spawn coroutine starts only once the highway is bought. Each BuildHighWayCar calls
 * GateAction when it passes a gate, and that call adds dia and shows the toll.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuildHighWayAction : MonoBehaviour 
{
	public GameObject Cars;

	public UILabel LabelLevel;

	public List<GameObject> HighWayList = new List<GameObject>();


	public List<GameObject> carList = new List<GameObject>();
	
	// Use this for initialization
	void Awake () 
	{
		Transform[] child = Cars.GetComponentsInChildren<Transform>(true);
		
		for (int i = 0; i < child.Length; i++) 
		{
			if (!child[i].CompareTag("Slot"))
				continue ;
			
			carList.Add (child[i].gameObject);
		}


		for( int i = 0; i < HighWayList.Count; i++ )
		{
			HighWayList[i].transform.Find("LabelTax").gameObject.SetActive(false);
		}
	}
	

	void Start()
	{
		GameManager.Instance.buildHighWayAction = this;
		if (GameManager.Instance.highWayLevel > 0)
		{
			// Started by name so that BuildHighWaySlot can start the same coroutine by string
			// after the purchase.
			StartCoroutine("CarCreateCoru");	
		}

		LevelBuild();
	}

	public void LevelBuild()
	{
		int chkLevel = GameManager.Instance.highWayLevel;
		if( chkLevel == 0 )
		{
			LabelLevel.gameObject.SetActive(false);
		}
		else
		{
			LabelLevel.gameObject.SetActive(true);
			LabelLevel.text = "LV." + chkLevel;
		}
	}

	public IEnumerator CarCreateCoru()
	{
		while (true)
		{
			// The wait falls as maxHuman grows: (100 − roll) / 40. With a roll of 20 the wait is 2
			// seconds. A roll above 60 gives less than 1, which is replaced by a random 0.5–1
			// seconds.
			float timer = Random.Range(0f, GameManager.Instance.gameInfo.maxHuman);
			timer = 100 - timer;
			timer /= 40;

			if( timer < 1 )
			{
				timer = Random.Range(0.5f, 1f);
			}

			yield return new WaitForSeconds(timer);

			if (GameManager.Instance.highWayLevel > 0 && GameManager.Instance.gameInfo.maxHuman > 0)
			{
					int chkNum = Random.Range(0, carList.Count);
					
					// An already active car is skipped, so that tick spawns nothing rather than
					// retrying.
					if (!carList[chkNum].activeSelf)
					{
						carList[chkNum].SetActive(true);
					}
			}
		}
	}

	public void GateAction( int chkGateNum )
	{
		// Tolls are paid only while noBuildNeedWaterFlag is false.
		if( !GameManager.Instance.gameInfo.noBuildNeedWaterFlag )
		{
			int chkLevel = GameManager.Instance.highWayLevel;
			// The toll is the value in buildHighWayInfoList at the current highway level.
			int getDia = (int)GameManager.Instance.buildHighWayInfoList[chkLevel].value;

			HighWayList[chkGateNum].transform.Find("LabelTax").gameObject.SetActive(true);
			HighWayList[chkGateNum].transform.Find("LabelTax").GetComponent<UILabel>().text = getDia.ToString("n0");
			// Resetting before enabling replays the rising tax label each time a car passes.
			HighWayList[chkGateNum].transform.Find("LabelTax").GetComponent<TweenPosition>().ResetToBeginning();
			HighWayList[chkGateNum].transform.Find("LabelTax").GetComponent<TweenPosition>().enabled = true;

			
			GameManager.Instance.gameInfo.dia += getDia;
			GameManager.Instance.resourceChk.ViewInfo();
			GameManager.Instance.resourceChk.DiaTween();


			if( GameManager.Instance.gameInfo.soundEffFlag )
				GetComponent<AudioSource>().Play();	
		}
	}
}
