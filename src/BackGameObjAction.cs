/*
 * Collects every descendant tagged Slot under BackGameObjs, inactive ones included because idle
 * objects sit disabled, then every 3 to 6 seconds activates one at random; a pick that is already
 * active is skipped and simply waits for the next turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BackGameObjAction : MonoBehaviour
{
	public GameObject BackGameObjs;

	public List<GameObject> backGameObjList = new List<GameObject>();

	void Awake()
	{
		Transform[] tempObjs = BackGameObjs.GetComponentsInChildren<Transform> (true);

		for (int i = 0; i < tempObjs.Length; i++) {
			if (tempObjs [i].CompareTag ("Slot")) {
				backGameObjList.Add (tempObjs [i].gameObject);
			}
		}
	}

	void Start()
	{
		StartCoroutine ("BackObjsCoru");
	}

	IEnumerator BackObjsCoru()
	{
		while (true) {
			int index = Random.Range (0, backGameObjList.Count);

			if(!backGameObjList[index].activeSelf){
				backGameObjList [index].SetActive (true);
			}

			float timer = Random.Range(3.0f, 6.0f);
			yield return new WaitForSeconds (timer);
		}
	}
}
