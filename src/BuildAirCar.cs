/*
 * Flies one air car between built plots in a loop: PosAirCar picks a destination, MoveAirCar runs
 * an iTween path, and endAirCar, called by iTween when the path ends, pays out diamonds and
 * schedules the next PosAirCar after 4 seconds. Positions are local, and endPos is stored as the
 * offset of the target slot from the home slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuildAirCar : MonoBehaviour
{
	Vector3 startPos;
	Vector3 endPos;

	public GameObject FireEff;

	public int slotNum;

	public int price;

	Hashtable ht = new Hashtable();

	void OnEnable()
	{
		if (diaEff.activeSelf) {
			diaEff.SetActive (false);
		}
		PosAirCar ();
	}

	public GameObject diaEff;

	public int posNum;

	public void PosAirCar()
	{
		// The path below subtracts these 25 units again, so its first waypoint is exactly where
		// the car stands now.
		startPos = this.transform.localPosition + new Vector3(0.0f, 25.0f, 0.0f);

		List<int> NumList = new List<int>();

		// Only built plots (level above zero) other than the last destination are candidates; if
		// none qualify (the car company stands alone), it hops on its home plot.
		for (int i = 0; i < GameManager.Instance.buildSlotDataList.Count; i++) {
			if (GameManager.Instance.buildSlotDataList [i].level == 0) {
				continue;
			}
			if (i == posNum) {
				continue;
			}

			NumList.Add (i);
		}
		if (NumList.Count == 0)
			NumList.Add (slotNum);

		int pickNum = Random.Range (0, NumList.Count);

		// Picking the home slot itself gives an endPos of zero offset, so the car lands back on
		// its own plot.
		endPos = 
			GameManager.Instance.buildManager.buildGameSlotList [NumList[pickNum]].transform.localPosition -
				GameManager.Instance.buildManager.buildGameSlotList [slotNum].transform.localPosition ;

		// Remembering the destination lets the next PosAirCar exclude the plot the car just
		// reached.
		posNum = NumList [pickNum];
		MoveAirCar ();
	}

	public void MoveAirCar()
	{
		if (!FireEff.activeSelf) {
			FireEff.SetActive (true);
		}

		ht.Clear();

		float tempTimer = Random.Range (5.0f, 10.0f);

		ht.Add("time",tempTimer);
		ht.Add("easeType", iTween.EaseType.linear);
		ht.Add("islocal",true);
		ht.Add("movetopath",false);
		// The car rises from its current spot to 100 above, crosses at that height, then drops to
		// 25 below the target offset.
		ht.Add ("path", new Vector3[]{
			startPos + new Vector3(0.0f, -25.0f, 0.0f),
			startPos + new Vector3(0.0f, 100.0f, 0.0f),
			endPos + new Vector3(0.0f, 100.0f, 0.0f),
			endPos + new Vector3(0.0f, -25.0f, 0.0f)
		});
		// iTween calls endAirCar on this object when the move finishes, which closes the flight
		// loop.
		ht.Add ("oncompletetarget", this.gameObject);
		ht.Add ("oncomplete", "endAirCar");

		iTween.MoveTo(this.gameObject, ht);
	}

	public void endAirCar()
	{
		if (FireEff.activeSelf) {
			FireEff.SetActive (false);
		}

		// The next flight is scheduled before the payout, so the early return below still keeps
		// the car flying.
		Invoke ("PosAirCar", 4.0f);
	
		if (!GameManager.Instance.gameInfo.noBuildNeedWaterFlag) {
			List<BuildInfo> buildInfo = GameManager.Instance.buildDic [5];
			int buildLevel = GameManager.Instance.buildSlotDataList [slotNum].level;
			float tempHuman = GameManager.Instance.buildSlotDataList [slotNum].needHuman;

			// This reduces to value times needHuman over maxHuman for the slot's level; with value
			// 50, needHuman 30 and maxHuman 60 the result is 50 / 100 * 50 = 25, and the cast
			// below drops any fraction.
			float mainDia = buildInfo [buildLevel].value / 100.0f * (tempHuman / buildInfo [buildLevel].maxHuman * 100.0f);
		
			GameManager.Instance.gameInfo.dia += (int)mainDia;
			GameManager.Instance.resourceChk.ViewInfo ();
			GameManager.Instance.resourceChk.DiaTween ();
		
			// A payout of zero or less shows no floating diamond effect.
			if (mainDia <= 0) {
				return;
			}
	
			if (!diaEff.activeSelf) {
				diaEff.SetActive (true);
			}
			diaEff.GetComponent<TweenPosition> ().ResetToBeginning ();
			diaEff.GetComponent<TweenPosition> ().enabled = true;
	
			diaEff.transform.Find ("Label").GetComponent<UILabel> ().text = "+" + mainDia.ToString ("n0");
		}
	}

	public void DisableDiaEff()
	{
		if (diaEff.activeSelf) {
			diaEff.SetActive (false);
		}
	}
}
