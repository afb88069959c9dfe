/*
 * Runs the upgrade popup for one building slot. ViewInfo fills labels from
 * GameManager.Instance.buildDic[buildNum] and the slot's entry in buildSlotDataList, including a
 * percentage that grows with the level. PlusBtn and MinusBtn move one worker between the global
 * pool and the slot, and SkillUpBtn pays dia for the next level and rebuilds the slot's objects.
 * The opener must set slotNum, buildNum and buildLevel before use. A one-second loop started on
 * enable keeps the upgrade button's color matching whether the next price can be paid.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class FactorySkillUpPop : MonoBehaviour {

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
	/// Set by whoever opens the popup. buildLevel indexes the level table and is read back after
	/// each upgrade.
	/// </summary>
	[HideInInspector]
	public int slotNum;
	[HideInInspector]
	public int buildNum;
	[HideInInspector]
	public int buildLevel;
	
	
	void OnEnable()
	{
		// Only a coroutine started by name can be stopped by name, so this pair ends an earlier
		// loop before a new one starts.
		StopCoroutine ("DiaChkCoru");
		StartCoroutine ("DiaChkCoru");
	}

	public void ViewInfo()
	{
		textData = GameManager.Instance.textData;
		
		List<BuildInfo> tempList = GameManager.Instance.buildDic [buildNum];
		LabelTitle.text = "LV." + buildLevel + " " +  tempList [0].name;
		LabelExplanation.text = textData.Texts [149].text;
		LabelExplanation2.text = textData.Texts [150].text + "\n" + textData.Texts [141].text;
		float needHuman = GameManager.Instance.buildSlotDataList [slotNum].needHuman;
		// Filled share of this level's worker cap: 4 of 8 gives 50, shown as 50%.
		float per = (needHuman / tempList[buildLevel].maxHuman * 100.0f);
		LabelneedHuman.text = textData.Texts [143].text + " " + needHuman.ToString () + " / " + tempList [buildLevel].maxHuman.ToString () + " " + textData.Texts [142].text
			+ "     |     " + per.ToString("0") + "%";
		LabelInfo.text = textData.Texts [134].text;

		// Works out to value × needHuman / maxHuman, so value 30 with 4 of 8 workers gives 15.
		float nowValue = (tempList[buildLevel].value / 100.0f) * (needHuman / tempList[buildLevel].maxHuman * 100.0f);
		// Half the level, shown as a percent: level 7 gives 3.5% and level 100 gives 50%.
		float rubyPer = buildLevel / 2.0f;
		LabelStat.text = "[3399ff]" + textData.Texts [144].text + " +" + tempList[buildLevel].value.ToString ("n0") + "\n" + textData.Texts [295].text + nowValue.ToString ("n0") + "[-]" 
			+ "\n\n[ff0066]" + textData.Texts [148].text+rubyPer.ToString() + "%[-]";

		// Below 100 the button shows the next row's price, so the table needs a row at buildLevel
		// + 1.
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
		// At zero nothing is taken back, which keeps the slot's count from going negative.
		if(needHuman == 0)
		{
			return;
		}
		// The slot and the global count drop together, so the worker returns to the pool.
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
		// When the global pool is full, the resource display is only redrawn and animated as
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
		// Level 100 is caught here, before the price check reads the next row.
		if(tempList[buildLevel].level >= 100)
		{
			return;
		}
		if (GameManager.Instance.gameInfo.dia < tempList [buildLevel+1].price) {
			Debug.Log("스킬업 가격 " + tempList [buildLevel+1].price );
			return;
		}
		// Dia is spent before the level rises, and the resource bar is redrawn right away.
		GameManager.Instance.gameInfo.dia -= tempList [buildLevel+1].price;
		GameManager.Instance.resourceChk.ViewInfo ();
		GameManager.Instance.resourceChk.DiaTween ();
		
		GameManager.Instance.buildSlotDataList [slotNum].level ++;
		// Keeps the popup's own field equal to the stored level, so ViewInfo and DiaChk read the
		// new row.
		buildLevel = GameManager.Instance.buildSlotDataList [slotNum].level;
		GameManager.Instance.buildManager.buildGameSlotList [slotNum].GetComponent<BuildGameSlot> ().LevelBuild ();
		GameManager.Instance.buildManager.buildGameSlotList [slotNum].GetComponent<BuildGameSlot> ().LevelBuild ();

		LabelStat.GetComponent<TweenScale> ().ResetToBeginning ();
		LabelStat.GetComponent<TweenScale> ().enabled = true;

		GameManager.Instance.buildManager.BuildGameObjLoad ();

		// Text and button color are refreshed for the new level.
		ViewInfo ();
		DiaChk ();
	}
	public IEnumerator DiaChkCoru()
	{
		while (true) {
			// textData is null until another method has run, so the loop idles until the popup has
			// been filled.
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
		// At max level the button is greyed, as in the other skill-up popups.
		if(tempList[buildLevel].level >= 100)
		{
			Background.color = Color.gray;
			return;
		}
		// If the next row's price is above current dia, the button turns grey; otherwise it takes
		// the active color.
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
