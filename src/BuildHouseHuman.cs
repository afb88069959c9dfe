/*
 * Runs one walking human that a BuildHouseAction activates. OnEnable reads slotNum from the
 * BuildGameSlot three parents up and starts walking, with chkCoru running alongside. PosHuman
 * picks a random built slot as the destination, and MoveHuman moves the human there along an
 * iTween path. When the move ends, endHuman pays dia from research entry 8, shows a popup and then
 * schedules WaitHuman. WaitHuman either retires the human or sends it to a new slot.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using P31RestKit;


public class BuildHouseHuman : MonoBehaviour {

	private Vector3 startPos;
	private Vector3 endPos;

	public GameObject GetDia;
	public UILabel Label;

	public GameObject FireEff;

	public int slotNum;



	private float posX_1;
	private float posX_2;


	Hashtable ht = new Hashtable();

	void OnEnable()
	{
		slotNum = gameObject.transform.parent.transform.parent.transform.parent.GetComponent<BuildGameSlot>().slotNum;
		PosHuman();
		StartCoroutine("chkCoru");
	}


	public void PosHuman()
	{
		startPos = transform.localPosition;
		
		// Only slots with a nonzero level are destinations, and the human's own slot counts if it
		// is built.
		List<int> chkList = new List<int>();
		for( int i = 0; i < GameManager.Instance.buildSlotDataList.Count; i++ )
		{
			if( GameManager.Instance.buildSlotDataList[i].level == 0 )
				continue ;

			chkList.Add(i);
		}

		int chkSlotNum = UnityEngine.Random.Range(0, chkList.Count);
		
	
		// The target is the offset between the chosen slot and this human's slot, used as a local
		// position.
		endPos = GameManager.Instance.buildManager.buildGameSlotList[chkList[chkSlotNum]].transform.localPosition -				              GameManager.Instance.buildManager.buildGameSlotList[slotNum].transform.localPosition; 
		
		MoveHuman();
	}
	
	public void MoveHuman()
	{
		if( !FireEff.activeSelf )
			FireEff.SetActive(true);

		// The table is reused between walks. Clearing it matters because Hashtable.Add throws on a
		// duplicate key.
		ht.Clear();
		
		
		float moveTime = UnityEngine.Random.Range(10f, 20f);
		ht.Add("time", moveTime);
		ht.Add("name", "test");
		ht.Add("easeType", iTween.EaseType.linear);
		ht.Add("islocal", true);
		ht.Add("movetopath",false);
		// The path rises 20 units, crosses at that height and drops onto the target.
		ht.Add("path", new Vector3[]{startPos, startPos + new Vector3(0, 20, 0), endPos + new Vector3(0, 20, 0), endPos });
		ht.Add("oncompletetarget", this.gameObject);
		// iTween calls endHuman by name on this object when the move ends.
		ht.Add("oncomplete", "endHuman");
		
		iTween.MoveTo(this.gameObject, ht);
		
	}

	public void endHuman()
	{
		List<ResearchInfo> list = GameManager.Instance.researchDic[8];
		// The research level for entry 8 indexes its table, and a value of zero pays nothing.
		int level = GameManager.Instance.researchLevelList[8];
		int getDia = (int)list[level].value;

		if( getDia > 0 )
		{

			GameManager.Instance.gameInfo.dia += getDia;
			GameManager.Instance.resourceChk.ViewInfo();
			GameManager.Instance.resourceChk.DiaTween();
			
			Label.text = "+" + getDia.ToString("n0");
			
			if( !GetDia.activeSelf )
				GetDia.SetActive(true);
			
			
			GetDia.transform.Find("Sprite").gameObject.SetActive(true);
			GetDia.transform.Find("Sprite (1)").gameObject.SetActive(true);
			GetDia.transform.Find("Label").gameObject.SetActive(true);
			
			GetDia.GetComponent<TweenPosition>().ResetToBeginning();
			GetDia.GetComponent<TweenPosition>().enabled = true;
		}

		// The next step always comes 2 seconds later, whether or not dia was paid.
		Invoke("WaitHuman", 2f);

	}

	public void WaitHuman()
	{
		GetDia.SetActive(false);
		FireEff.SetActive(false);

		// Integer Range excludes the upper bound, so values run 0–3 and the human retires with a 1
		// in 4 chance.
		int chkEndNum = UnityEngine.Random.Range(0, 4);
		if( chkEndNum == 0 )
		{
			gameObject.SetActive(false);
		}
		else
		{
			PosHuman();
		}
	}




	private IEnumerator chkCoru()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.2f);
			posX_1 = this.transform.localPosition.x;
			yield return new WaitForSeconds(0.2f);
			posX_2 = this.transform.localPosition.x;
			
			// Positions are sampled 0.2 seconds apart. Rising x gives the first rotation, and
			// anything else, standing still included, gives the second. GetDia gets the same
			// rotation as the human.
			if (posX_1 < posX_2)
			{
				this.gameObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
				GetDia.transform.localRotation = new Quaternion(0, 0, 0, 0);
			}
			else
			{
				this.gameObject.transform.localRotation = new Quaternion(0, 180, 0, 0);
				GetDia.transform.localRotation = new Quaternion(0, 180, 0, 0);
			}
		}
	}
}
