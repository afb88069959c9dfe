/*
 * Runs one building plot on the map, identified by slotNum, which indexes
 * GameManager.Instance.buildSlotDataList. Awake gathers the BuildObj-tagged descendants and finds
 * the reward popups by child name. It hooks each popup's TweenPosition finish event to the
 * matching Close method, so a popup hides itself when its tween ends. Start then fills the level
 * label from the slot's data. Other components show reward popups here through the Action methods,
 * for example BuildHouseAction after each tax payout. The button handlers pass slotNum on to
 * buildManager, so slotNum must be set before they run.
 */
using UnityEngine;
using System.Collections.Generic;

using P31RestKit;

public class BuildGameSlot : MonoBehaviour
{
	private TextData textData;

	public GameObject ButtonBuild;

	public int slotNum;

	public GameObject GetDiaEff;

	public GameObject GetRubyEff;

	public GameObject GetWaterEff;
	public GameObject noWaterEff;

	public UISprite skillUpBuildIcon;

	public UILabel LabelLevel;

	public UILabel DistroyBtn_Label;


	/// <summary>
	/// Filled in Awake with every descendant tagged BuildObj, inactive ones included because of the
	/// true argument.
	/// </summary>
	public List<GameObject> objList = new List<GameObject>();


	public void Awake()
	{
		Transform[] child = gameObject.GetComponentsInChildren<Transform>(true);

		for (int i = 0; i < child.Length; i++) 
		{
			if (!child[i].CompareTag("BuildObj"))
				continue ;
			
			objList.Add (child[i].gameObject);
		}

		// Transform.Find looks only at direct children by name, so a renamed or moved "GetDia"
		// child makes this line throw.
		GetDiaEff = gameObject.transform.Find("GetDia").gameObject;
		// The finish callback plus the 3-second duration means each dia popup stays on screen for
		// one tween run and then hides itself.
		GetDiaEff.GetComponent<TweenPosition>().AddOnFinished(this.CloseGetDiaEff);
		GetDiaEff.GetComponent<TweenPosition>().duration = 3.0f;
		GetDiaEff.SetActive(false);

		GetRubyEff = gameObject.transform.Find("GetRuby").gameObject;
		GetRubyEff.GetComponent<TweenPosition>().AddOnFinished(this.CloseGetRubyEff);
		GetRubyEff.GetComponent<TweenPosition>().duration = 3.0f;
		GetRubyEff.SetActive(false);

		GetWaterEff = gameObject.transform.Find("GetWater").gameObject;
		GetWaterEff.GetComponent<TweenPosition>().AddOnFinished(this.CloseGetWaterEff);
		GetWaterEff.GetComponent<TweenPosition>().duration = 3.0f;
		GetWaterEff.SetActive(false);

		noWaterEff = gameObject.transform.Find("NeedWater").gameObject;
		// The icon sits two levels down, at ButtonSkillUp/BuildIcon. ViewCurrentBuildImg later
		// swaps its sprite.
		skillUpBuildIcon = gameObject.transform.Find("ButtonSkillUp").transform.Find("BuildIcon").GetComponent<UISprite>();



		// Hidden here so the label shows nothing until LevelBuild in Start decides whether a level
		// exists.
		LabelLevel.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start()
	{
		textData = GameManager.Instance.textData;

		DistroyBtn_Label.text = textData.Texts[192].text;
		LevelBuild();
	}



	public void LevelBuild()
	{
		// Building numbers 3 and 4 return early, so their label keeps the hidden state set in
		// Awake.
		if( GameManager.Instance.buildSlotDataList[slotNum].number == 3 || GameManager.Instance.buildSlotDataList[slotNum].number == 4)
			return;

		int chkLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
		if( chkLevel == 0 )
		{
			LabelLevel.gameObject.SetActive(false);
		}
		else
		{
			LabelLevel.gameObject.SetActive(true);
			// A level of 5 shows "LV.5". Level 0 hides the label instead.
			LabelLevel.text = "LV." + chkLevel;
		}
	}



	public void CallBuild()
	{
		// The slot number is stored in buildManager before SetBuildData is called, so that call
		// sees this plot's number.
		GameManager.Instance.buildManager.tempGameSlotCount = slotNum;
		Debug.Log("건설한 땅 번호 " + GameManager.Instance.buildManager.tempGameSlotCount);
		GameManager.Instance.buildManager.SetBuildData();

	}

	public void ActionGetDiaEff( int getValue )
	{
		GetDiaEff.SetActive(true);
		// "n0" adds group separators and drops decimals, so 12345 appears as "+12,345" in an
		// English culture.
		GetDiaEff.transform.Find("Label").GetComponent<UILabel>().text = "+" + getValue.ToString("n0");
		// Resetting and then enabling the tween restarts it from the start, so a second reward
		// during a running popup replays it.
		GetDiaEff.GetComponent<TweenPosition>().ResetToBeginning();
		GetDiaEff.GetComponent<TweenPosition>().enabled = true;


		if( GameManager.Instance.gameInfo.soundEffFlag )
			GetComponent<AudioSource>().Play();	
	}
	

	public void CloseGetDiaEff()
	{
		GetDiaEff.SetActive(false);
		
	}


	
	
	public void ActionGetRubyEff( int getValue )
	{
		GetRubyEff.SetActive(true);
		GetRubyEff.transform.Find("Label").GetComponent<UILabel>().text = "+" + getValue.ToString("n0");
		GetRubyEff.GetComponent<TweenPosition>().ResetToBeginning();
		GetRubyEff.GetComponent<TweenPosition>().enabled = true;


		if( GameManager.Instance.gameInfo.soundEffFlag )
			GetComponent<AudioSource>().Play();	
	}
	
	
	public void CloseGetRubyEff()
	{
		GetRubyEff.SetActive(false);
		
	}

	
	/// <summary>
	/// Unlike the dia and ruby popups, the water popup plays no sound.
	/// </summary>
	public void ActionGetWaterEff( int getValue )
	{
		GetWaterEff.SetActive(true);
		GetWaterEff.transform.Find("Label").GetComponent<UILabel>().text = "+" + getValue.ToString("n0");
		GetWaterEff.GetComponent<TweenPosition>().ResetToBeginning();
		GetWaterEff.GetComponent<TweenPosition>().enabled = true;
	}
	
	
	public void CloseGetWaterEff()
	{
		GetWaterEff.SetActive(false);
		
	}




	public void ActionNoWaterEff()
	{
		// The activeSelf guards make repeated calls harmless; the warning is never toggled twice.
		if( !noWaterEff.activeSelf )
			noWaterEff.SetActive(true);
	}


	public void CloseNoWaterEff()
	{
		if( noWaterEff.activeSelf )
			noWaterEff.SetActive(false);
	}



	public void ActiveGiveSlotNum()
	{
		GameManager.Instance.buildManager.ActiveBuildSkillPop(slotNum); 

	}


	public void ViewCurrentBuildImg()
	{
		int buildNum = GameManager.Instance.buildSlotDataList[slotNum].number;
		// Any building number without a case, including 3 and 4, leaves the icon as it was.
		switch( buildNum )
		{
		case 0:
			skillUpBuildIcon.spriteName = "House10";
			// MakePixelPerfect resets the sprite to its native size, and the scale then shrinks
			// it: 0.5 for 0, 0.4 for 1, and 0.3 for the rest.
			skillUpBuildIcon.MakePixelPerfect();
			skillUpBuildIcon.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			break;
		case 1:
			skillUpBuildIcon.spriteName = "Office8";
			skillUpBuildIcon.MakePixelPerfect();
			skillUpBuildIcon.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
			break;
		case 2:
			skillUpBuildIcon.spriteName = "Factory8";
			skillUpBuildIcon.MakePixelPerfect();
			skillUpBuildIcon.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			break;
		case 5:
			skillUpBuildIcon.spriteName = "CarFactory";
			skillUpBuildIcon.MakePixelPerfect();
			skillUpBuildIcon.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			break;
		case 6:
			skillUpBuildIcon.spriteName = "SpaceResearchBuilding";
			skillUpBuildIcon.MakePixelPerfect();
			skillUpBuildIcon.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			break;
		case 7:
			skillUpBuildIcon.spriteName = "Park";
			skillUpBuildIcon.MakePixelPerfect();
			skillUpBuildIcon.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			break;
		case 8:
			skillUpBuildIcon.spriteName = "Mart";
			skillUpBuildIcon.MakePixelPerfect();
			skillUpBuildIcon.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			break;
		case 9:
			skillUpBuildIcon.spriteName = "EnergyBuilding";
			skillUpBuildIcon.MakePixelPerfect();
			skillUpBuildIcon.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			break;
		}
	}

	public void DistroyBtn()
	{

		// The plot's own number is the only argument; buildManager does the removal.
		GameManager.Instance.buildManager.DistroyBuildAction(slotNum);
		   
	}

}
