/*
 * Runs an ad-reward panel. It raises the diamond and ruby reward amounts at random intervals, and
 * a per-second countdown keeps the claim button disabled until the wait ends. Start fills the
 * labels from TextData, registers this instance on GameManager, arms the countdown through
 * ResetAdWait and starts both coroutines. GetAdBonus adds the current amounts to the player's
 * totals and re-arms the countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdsManager : MonoBehaviour {

	private TextData textData;

	public GameObject SupplyPop;

	public UILabel LabelTitle;
	public UILabel LabelExplanation;

	public UILabel LabelText;

	public UILabel LabelDia;
	public UILabel LabelRuby;

	public UISprite Background;
	public UILabel LabelPrice; 
	public UILabel LabelAdExplanation; 

	//AdsPack
	public UILabel AdsSlot_LabelName;
	public UILabel AdsSlot_LabelExplanation;
	public UISprite AdsSlot_Background;
	public UILabel AdsSlot_LabelPrice;

	public GameObject ButtonBuyBtnObj;
	public GameObject LabelEff;

	public float ad_Timer;
	private float ad_TempTimer;
	
	// Use this for initialization
	void Start () {
		LabelEff.SetActive(false);

		textData = GameManager.Instance.textData;
		GameManager.Instance.adsManager = this;

		LabelTitle.text = textData.Texts[31].text;
		LabelExplanation.text = textData.Texts[282].text;
		LabelText.text = textData.Texts[283].text;
		LabelAdExplanation.text = textData.Texts[291].text; 

		AdsSlot_LabelName.text = textData.Texts[287].text;
		AdsSlot_LabelExplanation.text = textData.Texts[288].text;

		ViewInfo();
		ResetAdWait();
		StartCoroutine("AdDiaRubyCalCoru");
		StartCoroutine("AdWaitCoru");
		AdSlot_AdChk();
	}

	public void ViewInfo(){
		// The "n0" format adds group separators and drops decimals.
		LabelDia.text = GameManager.Instance.gameInfo.adDia.ToString("n0");
		LabelRuby.text = GameManager.Instance.gameInfo.adRuby.ToString("n0");
	}

	public void AdSlot_AdChk(){
		// If adChk holds neither compared value, the slot keeps its current colour and price text.
		if(GameManager.Instance.gameInfo.adChk == "요요요미_광고제거_안함"){
			AdsSlot_Background.color =  new Color32(255,174,0,255);
			AdsSlot_LabelPrice.text = textData.Texts[289].text;
		}else if(GameManager.Instance.gameInfo.adChk == "요요요미_광고제거_완료"){
			AdsSlot_Background.color =  Color.gray;
			AdsSlot_LabelPrice.text = textData.Texts[290].text;
		}
	}

	IEnumerator AdDiaRubyCalCoru(){
		while(true){
			// Integer Random.Range excludes its maximum, so each wait is a whole number of seconds
			// from 300 to 310.
			float timer = Random.Range(300,311);
			yield return new WaitForSeconds(timer);

			//다이아
			long dia = GameManager.Instance.gameInfo.adDia;
			// Each tier adds a random increment and truncates to a tier-specific multiple. For
			// example, 12345 + 20000 = 32345 becomes 32340.
			if(dia < 100000){
				dia += Random.Range(15000,25000);
				dia = (dia/10)*10;
			}	
			else if(dia < 1000000){
				dia += Random.Range(150000,250000);
				dia = (dia/100)*100;
			}else if(dia < 10000000){
				dia += Random.Range(1000000,2000000);
				dia = (dia/1000)*1000;
			}else if(dia < 100000000){
				dia += Random.Range(10000000,20000000);
				dia = (dia/10000)*10000;
			}else if(dia < 1000000000000){
				dia += Random.Range(10000000,25000000);
				dia = (dia/100000)*100000;
			}else if(dia > 1000000000000){
				dia += Random.Range(-10000000,-25000000);
				dia = (dia/100000)*100000;
			}

			GameManager.Instance.gameInfo.adDia = dia;

			//루비
			long ruby = GameManager.Instance.gameInfo.adRuby;
			// Below 100 the ruby amount is not rounded. For example, 250 + 100 = 350 stays 350
			// after truncating to tens.
			if(ruby < 100){
				ruby += Random.Range(20,60);
			}else if(ruby < 1000){
				ruby += Random.Range(40,150);
				ruby = (ruby/10)*10;
			}else if(ruby < 10000000000){
				ruby += Random.Range(200,500);
				ruby = (ruby/100)*100;
			}else if(ruby > 10000000000){
				ruby += Random.Range(-100,-400);
				ruby = (ruby/100)*100;
			}

			GameManager.Instance.gameInfo.adRuby = ruby;

			ViewInfo();
		}
	}

	IEnumerator AdWaitCoru(){
		// With exactly 10000 diamonds and 10 rubies, the wait armed in Start is cleared, so the
		// first tick enables the claim.
		if(GameManager.Instance.gameInfo.adDia == 10000 && GameManager.Instance.gameInfo.adRuby == 10){
			ad_TempTimer = 0;
		}

		while(true){
			yield return new WaitForSeconds(1);

			// While time remains, each tick shows the seconds left and then subtracts one. At
			// zero, every tick re-enables the button and effect until ResetAdWait runs.
			if(ad_TempTimer > 0){
				Background.color = Color.gray;
				LabelPrice.text = textData.Texts[286].text+"\n"+ad_TempTimer.ToString("n0")+textData.Texts[3].text;
				ad_TempTimer -= 1;
				
				ButtonBuyBtnObj.GetComponent<Collider>().enabled = false;
				AdSlot_AdChk();
			}else{
				Background.color =  new Color32(0,160,255,255);
				LabelPrice.text = textData.Texts[285].text;
				LabelEff.SetActive(true);
				ButtonBuyBtnObj.GetComponent<Collider>().enabled = true;
			}
		}
	}

	public void GetAdBonus(){
		// The reward amounts are not reset here, so the next claim pays them again plus any
		// growth.
		GameManager.Instance.gameInfo.dia += GameManager.Instance.gameInfo.adDia;
		GameManager.Instance.resourceChk.ViewInfo();
		GameManager.Instance.resourceChk.DiaTween();
		
		GameManager.Instance.gameInfo.ruby += GameManager.Instance.gameInfo.adRuby;
		GameManager.Instance.resourceChk.ViewInfo();
		GameManager.Instance.resourceChk.RubyTween();

		ResetAdWait();
	}

	public void ResetAdWait(){
		ButtonBuyBtnObj.GetComponent<Collider>().enabled = false;
		if(GameManager.Instance.gameInfo.adChk == "요요요미_광고제거_완료"){
			// For example, with an ad_Timer of 600, the wait becomes 200 seconds when adChk holds
			// this value.
			ad_TempTimer = ad_Timer/3;
		}else{
			ad_TempTimer = ad_Timer;
		}
		LabelEff.SetActive(false);
	}
}
