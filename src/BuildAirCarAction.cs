/*
 * Starts the air cars of the building slot this object sits under: on enable it activates one car
 * per three building levels, at least one and at most ten, handing each its slot number.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildAirCarAction : MonoBehaviour
{
	public GameObject AirCars;

	public List<GameObject> airCarList = new List<GameObject>();

	int slotNum;

	void Awake()
	{
		Transform[] tempObjs = AirCars.GetComponentsInChildren<Transform> (true);

		for (int i = 0; i < tempObjs.Length; i++) {
			if (tempObjs [i].CompareTag ("Car")) {
				airCarList.Add (tempObjs [i].gameObject);
			}
		}

		slotNum = this.gameObject.transform.parent.GetComponent<BuildGameSlot> ().slotNum;
	}

	void OnEnable()
	{
		CreateAirCar ();
	}

	public void CreateAirCar()
	{
		Debug.Log ("비행선 생성");

		// Level 7 gives 7 / 3 = 2 cars; levels 0 to 2 still give one.
		int carCount = GameManager.Instance.buildSlotDataList [slotNum].level / 3;

		if (carCount == 0) {
			carCount = 1;
		}
		if (carCount > 10) {
			carCount = 10;
		}

		for (int i = 0; i < carCount; i++) {
			if(airCarList[i].activeSelf){
				continue;
			}

			// The slot number must be set before activation, because SetActive runs
			// BuildAirCar.OnEnable, which plans the first flight from slotNum.
			airCarList [i].GetComponent<BuildAirCar> ().slotNum = this.slotNum;
			airCarList [i].SetActive (true);
		}
	}
}
