/*
 * Drives an upgrade popup for one building slot. ViewInfo fills the labels from the building's
 * level table in GameManager.Instance.buildDic and from the slot's entry in buildSlotDataList.
 * PlusBtn and MinusBtn move one worker at a time between the global pool and the slot, and
 * SkillUpBtn spends dia to raise the slot's level. The opener must set slotNum, buildNum and
 * buildLevel first, because every method indexes the shared lists with them. While the popup is
 * active, a one-second loop recolors the upgrade button to match whether the next level can be
 * paid.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class BetterySkillUpPop : MonoBehaviour {

	TextData textData;
	public UILabel LabelTitle;
	public UILabel LabelExplanation;
	public UILabel LabelExplanation2;
	public UILabel LabelneedHuman;
	public UILabel LabelInfo;
	public UILabel LabelStat;
	
	public UILabel ButtonSkillUp_Label;
	public UISprite Background;

	/// <summary>
	/// Set by whoever opens the popup. buildLevel indexes the level table and is read back from the
	/// slot data after each upgrade.
	/// </summary>
	[HideInInspector]
	public int slotNum;
	[HideInInspector]
	public int buildNum;
	[HideInInspector]
	public int buildLevel;
	
	
	void OnEnable()
	{
		// Only a coroutine started by name can be stopped by name, so this pair ends any earlier
		// loop before starting a new one.
		StopCoroutine ("DiaChkCoru");
		StartCoroutine ("DiaChkCoru");
	}

	public void ViewInfo()
	{
		textData = GameManager.Instance.textData;
		
		List<BuildInfo> tempList = GameManager.Instance.buildDic [buildNum];
		LabelTitle.text = "LV." + buildLevel + " " +  tempList [0].name;
		LabelExplanation.text = textData.Texts [186].text;
		LabelExplanation2.text = textData.Texts [181].text + "\n" + textData.Texts [182].text;
		float needHuman = GameManager.Instance.buildSlotDataList [slotNum].needHuman;
		// Share of this level's worker cap that is filled: 3 of 10 workers gives 30, printed as
		// 30%.
		float per = (needHuman / tempList[buildLevel].maxHuman * 100.0f);
		LabelneedHuman.text = textData.Texts [143].text + " " + needHuman.ToString () + " / " + tempList [buildLevel].maxHuman.ToString () + " " + textData.Texts [142].text
			+ "     |     " + per.ToString("0") + "%";
		LabelInfo.text = textData.Texts [134].text;

		// Works out to value × needHuman / maxHuman. With value 50 and 3 of 10 workers it shows
		// 15, and with no workers it shows 0.
		float nowValue = (tempList[buildLevel].value / 100.0f) * (needHuman / tempList[buildLevel].maxHuman * 100.0f);
		LabelStat.text = textData.Texts [187].text + " +" + tempList[buildLevel].value.ToString ("n0") + "\n\n" + textData.Texts [188].text + " : + " + nowValue.ToString ("n0") + "";

		// Below level 100 the button shows the next row's price, so the table needs a row at
		// buildLevel + 1.
		if(buildLevel < 100)
		{
			ButtonSkillUp_Label.text = tempList[buildLevel + 1].price.ToString("n0");
		}
		else
		{
			ButtonSkillUp_Label.text = "MAX";
		}
	}
	public void MinusBtn()
	{
		textData = GameManager.Instance.textData;
		float needHuman = GameManager.Instance.buildSlotDataList [slotNum].needHuman;
		// At zero there is nothing to take back, which keeps the slot's count from going negative.
		if(needHuman == 0)
		{
			return;
		}
		// The slot and the global count drop together, so the freed worker goes back to the pool.
		GameManager.Instance.buildSlotDataList [slotNum].needHuman --;
		GameManager.Instance.gameInfo.nowHuman --;
		GameManager.Instance.resourceChk.ViewInfo ();
		GameManager.Instance.resourceChk.HumanTween ();
		ViewInfo ();
		
		LabelneedHuman.GetComponent<TweenScale> ().ResetToBeginning ();
		LabelneedHuman.GetComponent<TweenScale> ().enabled = true;
	}
	public void PlusBtn()
	{
		// When the global pool is full, only the resource display is redrawn and animated as
		// feedback.
		if (GameManager.Instance.gameInfo.nowHuman >= GameManager.Instance.gameInfo.maxHuman) {
			GameManager.Instance.resourceChk.ViewInfo ();
			GameManager.Instance.resourceChk.HumanTween ();
			return;
		}
		
		textData = GameManager.Instance.textData;
		List<BuildInfo> tempList = GameManager.Instance.buildDic [buildNum];
		float needHuman = GameManager.Instance.buildSlotDataList [slotNum].needHuman;
		// Per-building cap for the current level.
		if(needHuman >= tempList[buildLevel].maxHuman)
		{
			return;
		}
		GameManager.Instance.buildSlotDataList [slotNum].needHuman ++;
		GameManager.Instance.gameInfo.nowHuman ++;
		GameManager.Instance.resourceChk.ViewInfo ();
		GameManager.Instance.resourceChk.HumanTween ();
		ViewInfo ();
		
		LabelneedHuman.GetComponent<TweenScale> ().ResetToBeginning ();
		LabelneedHuman.GetComponent<TweenScale> ().enabled = true;	
	}
	public void SkillUpBtn()
	{
		textData = GameManager.Instance.textData;
		List<BuildInfo> tempList = GameManager.Instance.buildDic [buildNum];
		// Level 100 is the top and must be caught first, since the price check below reads the
		// next row.
		if(tempList[buildLevel].level >= 100)
		{
			return;
		}
		if (GameManager.Instance.gameInfo.dia < tempList [buildLevel+1].price) {
			Debug.Log("스킬업 가격 " + tempList [buildLevel+1].price );
			return;
		}
		GameManager.Instance.gameInfo.dia -= tempList [buildLevel+1].price;
		GameManager.Instance.resourceChk.ViewInfo ();
		GameManager.Instance.resourceChk.DiaTween ();
		
		GameManager.Instance.buildSlotDataList [slotNum].level ++;
		// Keeps the popup's field equal to the stored level, so ViewInfo and DiaChk read the new
		// row.
		buildLevel = GameManager.Instance.buildSlotDataList [slotNum].level;
		GameManager.Instance.buildManager.buildGameSlotList [slotNum].GetComponent<BuildGameSlot> ().LevelBuild ();

		LabelStat.GetComponent<TweenScale> ().ResetToBeginning ();
		LabelStat.GetComponent<TweenScale> ().enabled = true;

		GameManager.Instance.buildManager.BuildGameObjLoad ();

		ViewInfo ();
		DiaChk ();
	}
	public IEnumerator DiaChkCoru()
	{
		while (true) {
			// textData stays null until another method has run, so the loop idles until the popup
			// has been filled.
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
		List<BuildInfo> tempList = GameManager.Instance.buildDic [buildNum];
		if (tempList [buildLevel].level >= 100) {
			Background.color = Color.gray;	
			return;
		}
		if (GameManager.Instance.gameInfo.dia < tempList [buildLevel+1].price) {
			Background.color = Color.gray;
			Debug.Log("스킬업 가격 " + tempList [buildLevel+1].price );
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
