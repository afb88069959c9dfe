/*
 * Runs the upgrade popup for a slot whose building owns air cars. ViewInfo writes level, workers,
 * output and car count from GameManager.Instance.buildDic[buildNum] and the slot's entry in
 * buildSlotDataList. PlusBtn and MinusBtn shift single workers between the global pool and the
 * slot. SkillUpBtn spends dia on the next level, reloads the building objects and then asks the
 * slot's car object to make a car. slotNum, buildNum and buildLevel must be set before any of
 * these run, and a one-second loop keeps the button's color matching whether the next price can be
 * paid.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class CarSkillUpPop : MonoBehaviour {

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
	/// Set by whoever opens the popup. buildLevel selects the table row and is read back from the
	/// slot after each upgrade.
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
		LabelExplanation.text = textData.Texts [169].text;
		LabelExplanation2.text = textData.Texts [170].text + "\n" + textData.Texts [171].text;
		float needHuman = GameManager.Instance.buildSlotDataList [slotNum].needHuman;
		// Fill ratio of this level's worker cap: 3 of 10 gives 30, printed as 30%.
		float per = (needHuman / tempList[buildLevel].maxHuman * 100.0f);
		LabelneedHuman.text = textData.Texts [143].text + " " + needHuman.ToString () + " / " + tempList [buildLevel].maxHuman.ToString () + " " + textData.Texts [142].text
			+ "     |     " + per.ToString("0") + "%";
		LabelInfo.text = textData.Texts [134].text;

		// Works out to value × needHuman / maxHuman, so value 50 with 3 of 10 workers gives 15.
		float nowValue = (tempList[buildLevel].value / 100.0f) * (needHuman / tempList[buildLevel].maxHuman * 100.0f);
		// One car per three levels, held between 1 and 10. Level 2 gives 0 and is raised to 1,
		// level 7 gives 2, and level 40 gives 13 and is capped to 10.
		int carCount = GameManager.Instance.buildSlotDataList [slotNum].level / 3;
		if(carCount == 0)
		{
			carCount = 1;	
		}
		if(carCount > 10)
		{
			carCount = 10;	
		}
		// The bracketed hex codes are NGUI color tags, and [-] ends each one.
		LabelStat.text = "[3399ff]" + textData.Texts [144].text + " +" + tempList[buildLevel].value.ToString ("n0") + "\n" + textData.Texts [168].text + nowValue.ToString ("n0") + "[-]" 
			+ "\n\n[9999cc]" + textData.Texts [172].text+carCount.ToString() + "[-]";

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
		// Cap for the current level.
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
		// Level 100 must be caught before the price check, which reads the next row.
		if(tempList[buildLevel].level >= 100)
		{
			return;
		}
		if (GameManager.Instance.gameInfo.dia < tempList [buildLevel+1].price) {
			Debug.Log("스킬업 가격 " + tempList [buildLevel+1].price );
			return;
		}
		// Dia is taken first, and the resource bar is redrawn right after.
		GameManager.Instance.gameInfo.dia -= tempList [buildLevel+1].price;
		GameManager.Instance.resourceChk.ViewInfo ();
		GameManager.Instance.resourceChk.DiaTween ();
		
		GameManager.Instance.buildSlotDataList [slotNum].level ++;
		// Keeps the popup's field equal to the stored level, so the redraw below reads the new
		// row.
		buildLevel = GameManager.Instance.buildSlotDataList [slotNum].level;

		LabelStat.GetComponent<TweenScale> ().ResetToBeginning ();
		LabelStat.GetComponent<TweenScale> ().enabled = true;
		GameManager.Instance.buildManager.BuildGameObjLoad ();

		ViewInfo ();
		DiaChk ();

		// Runs once per successful upgrade, after the level has risen. objList[5] of the slot must
		// carry a BuildAirCarAction.
		GameManager.Instance.buildManager.buildGameSlotList[slotNum].GetComponent<BuildGameSlot>().objList[5].GetComponent<BuildAirCarAction>().CreateAirCar();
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
		if(tempList[buildLevel].level >= 100)
		{
			Background.color = Color.gray;
			return;
		}
		// If the next row's price is above current dia, the button is greyed; otherwise it takes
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
