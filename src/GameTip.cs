/*
 * Loads 27 tips from text entries 391 to 417, then, after a 10 second wait, shows one every 150
 * seconds, each prefixed by entry 390.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameTip : MonoBehaviour {
	private TextData textData;
	public UILabel label;

	public List<string> tipList = new List<string>();

	private IEnumerator Start() {
		textData = GameManager.Instance.textData;
		for(int i = 0; i < 27; i++) {
			tipList.Add(GameManager.Instance.textData.Texts[391+i].text);
		}

		//10초후 시작
		yield return new WaitForSeconds(10.0f);
		// Stops once tipNum reaches 27; because tipNum is saved, a new session resumes with the
		// next unseen tip.
		while(tipList.Count != GameManager.Instance.gameInfo.tipNum) {
			int tipNum = GameManager.Instance.gameInfo.tipNum;
			label.gameObject.SetActive(true);
			label.GetComponent<TweenColor>().ResetToBeginning();
			label.GetComponent<TweenColor>().enabled = true;
			label.text = textData.Texts[390].text + tipList[tipNum];
			GameManager.Instance.gameInfo.tipNum++;
			yield return new WaitForSeconds(150.0f);
		}
	}
}
