/*
 * Displays the treated-water gauge and a "+amount" popup. Start caches the text data, registers
 * this component on GameManager, sets two labels from text table entries 4 and 294, and draws the
 * gauge. ViewInfo fills the sprite with nowWater/maxWater and replays the flash tweens when
 * storage is full. ActivePlusWaterEff plays the popup unless storage is full, and
 * DisablePlusWaterEff hides it one second later.
 */
using UnityEngine;

public class CreateElecChk : MonoBehaviour 
{
	private TextData textData;
	
	//===================================================================
	public GameObject SpriteElec;
	public UISprite SpriteElecWaterValue;
	public UILabel LabelFull;
	public UILabel LabelWaterText;
	public GameObject PlusWaterEff;
	public UILabel PlusWaterEff_Label;
	
	//===================================================================
	//초기화,
	private void Start () 
	{
		textData=GameManager.Instance.textData;
		
		GameManager.Instance.createElecChk=this;
		
		LabelFull.text=textData.Texts[4].text; //최대량입니다.
		LabelWaterText.text=textData.Texts[294].text; //물
		
		ViewInfo();
	}
	//=========================================================================
	
	//정보표시
	public void ViewInfo()
	{
		// The tweens are restarted on every call made while storage is full, so each refresh
		// replays the flash.
		if(GameManager.Instance.gameInfo.nowWater>=GameManager.Instance.gameInfo.maxWater)
		{
			SpriteElec.GetComponent<TweenColor>().ResetToBeginning();
			SpriteElec.GetComponent<TweenColor>().enabled=true;
			
			LabelFull.GetComponent<TweenColor>().ResetToBeginning();
			LabelFull.GetComponent<TweenColor>().enabled=true;
		}
		
		// Casting before dividing keeps the fraction: 30 of 120 gives 0.25 rather than integer 0.
		SpriteElecWaterValue.fillAmount=(float)GameManager.Instance.gameInfo.nowWater/GameManager.Instance.gameInfo.maxWater;
	}
	//===================================================================
	public void ActivePlusWaterEff(int val)
	{
		// When storage is full the popup is neither shown nor updated.
		if(GameManager.Instance.gameInfo.nowWater>=GameManager.Instance.gameInfo.maxWater)
		{
			return;
		}
		
		PlusWaterEff.SetActive(true);
		
		PlusWaterEff.GetComponent<TweenPosition>().ResetToBeginning();
		PlusWaterEff.GetComponent<TweenPosition>().enabled=true;
		
		
		// Includes PlusWaterEff itself, so a TweenColor on the root restarts along with its
		// children.
		Transform[] transChildList=PlusWaterEff.GetComponentsInChildren<Transform>(true);
		for(int i=0;i<transChildList.Length;i++)
		{
			if((transChildList[i].GetComponent<TweenColor>()))
			{
				transChildList[i].GetComponent<TweenColor>().ResetToBeginning();
				transChildList[i].GetComponent<TweenColor>().enabled=true;
				
			}	
		}
		
		PlusWaterEff_Label.text="+"+val.ToString("n0");
	}
	//===================================================================
	public void DisablePlusWaterEff()
	{
		// Invoke calls WaitCoru by name after one second of scaled time.
		Invoke("WaitCoru",1);
	}
	private void WaitCoru()
	{
		PlusWaterEff.SetActive(false);
	}
	//===================================================================
}
