/*
 * Runs the highway upgrade popup, which works from one global level,
 * GameManager.Instance.highWayLevel, rather than from a building slot. That level indexes
 * buildHighWayInfoList for the shown value and the next price. SkillUpBtn spends dia, raises the
 * level, rebuilds the highway object and refreshes the popup. DiaChk, polled once a second, greys
 * the button when the level is maxed or cannot be paid. There are no worker controls here.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class HighSkillUpPop : MonoBehaviour {

	TextData textData;
	public UILabel LabelTitle;
	public UILabel LabelExplanation;
	public UILabel LabelExplanation2;
	public UILabel LabelneedWater;
	public UILabel LabelInfo;
	public UILabel LabelStat;
	
	public UILabel ButtonSkillUp_Label;
	public UISprite Background;
	
	
	void OnEnable()
	{
		// Restarted on each opening (a closed popup's coroutines stop), keeping a single polling loop.
		StopCoroutine ("DiaChkCoru");
		StartCoroutine ("DiaChkCoru");
	}

	public void ViewInfo()
	{
		textData = GameManager.Instance.textData;

		int tempLevel = GameManager.Instance.highWayLevel;
		// Row 0 supplies the name for every level.
		LabelTitle.text = "LV." + tempLevel.ToString("n0") + " " +  GameManager.Instance.buildHighWayInfoList [0].name;
		LabelExplanation.text = textData.Texts [163].text;
		LabelExplanation2.text = textData.Texts [164].text + "\n" + textData.Texts [165].text;

		LabelneedWater.text = textData.Texts [166].text;
		LabelInfo.text = textData.Texts [134].text;

		LabelStat.text = textData.Texts [167].text + 
			GameManager.Instance.buildHighWayInfoList [tempLevel].value.ToString ("n0");

		// Below 100 the button shows the next row's price, so the list needs rows through index
		// 100.
		if(tempLevel < 100)
		{
			ButtonSkillUp_Label.text = GameManager.Instance.buildHighWayInfoList [tempLevel+1].price.ToString("n0");
		}
		else
		{
			ButtonSkillUp_Label.text = "MAX";
		}
	}
	public void SkillUpBtn()
	{
		textData = GameManager.Instance.textData;
		int tempLevel = GameManager.Instance.highWayLevel;
		if(tempLevel >= 100)
		{
			return;
		}
		// With too little dia the level stays as it is, and nothing is spent.
		if (GameManager.Instance.gameInfo.dia < GameManager.Instance.buildHighWayInfoList [tempLevel+1].price) {
			Debug.Log("스킬업 가격 " + GameManager.Instance.buildHighWayInfoList [tempLevel+1].price );
			return;
		}
		GameManager.Instance.gameInfo.dia -= GameManager.Instance.buildHighWayInfoList [tempLevel+1].price;
		GameManager.Instance.resourceChk.ViewInfo ();
		GameManager.Instance.resourceChk.DiaTween ();
		
		// The shared level rises before ViewInfo and DiaChk run, so both read the new row.
		GameManager.Instance.highWayLevel ++;

		GameManager.Instance.buildManager.HighWayObj.GetComponent<BuildHighWayAction> ().LevelBuild ();

		LabelStat.GetComponent<TweenScale> ().ResetToBeginning ();
		LabelStat.GetComponent<TweenScale> ().enabled = true;
		
		ViewInfo ();
		DiaChk ();

		// This is an exact match, so the object reload runs only on the upgrade that reaches 30,
		// not at every later level.
		if (GameManager.Instance.highWayLevel == 30) {
			GameManager.Instance.buildManager.BuildGameObjLoad ();
		}
	}
	public IEnumerator DiaChkCoru()
	{
		while (true) {
			if(textData != null)
			{
				DiaChk ();
			}
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	public void DiaChk()
	{
		textData = GameManager.Instance.textData;
		int tempLevel = GameManager.Instance.highWayLevel;
		if(tempLevel >= 100)
		{
			Background.color = Color.gray;
			return;
		}
		// If the next row's price is above current dia, the button is greyed; otherwise it takes
		// the active color.
		if (GameManager.Instance.gameInfo.dia < GameManager.Instance.buildHighWayInfoList [tempLevel+1].price) {
			Background.color = Color.gray;
			Debug.Log("스킬업 가격 " + GameManager.Instance.buildHighWayInfoList [tempLevel+1].price );
		} else {
			// Color takes channels from 0 to 1, so the 0–255 values are scaled by 1/255.
			float oneSum = 1.0f / 255.0f;
			Background.color = new Color (oneSum * 0, oneSum * 152, oneSum * 255);
		}
	}

	public void ClosePop()
	{
		gameObject.SetActive (false);
	}
}
