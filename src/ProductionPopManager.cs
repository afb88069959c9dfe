/*
 * Runs a production popup: Awake gathers the grid's children tagged "Slot" and numbers them, and
 * Start registers this object with GameManager and fills the title and explanation labels. While
 * enabled, a coroutine asks every slot to run its BuyChk once a second. ActiveUpgradeViewEff shows
 * a level-up panel for one slot, which DisableEff hides three seconds later.
 */
using UnityEngine; using System.Collections; using System.Collections.Generic; using System.IO;

	// 贸聲健 App.  贸聲淆等 論卿
	public class ProductionPopManager : MonoBehaviour 
	{		
	TextData textData;
	
	public GameObject productionPop_Grid;
	public List<GameObject> productionSlotList = new List<GameObject>();
	

	public UILabel LabelTitle;
	public UILabel LabelExplanation;

	public UISprite SpritePopBack;

	public GameObject UpgradeViewEff;
	public UISprite SpriteBack;
	public UISprite SpriteIcon;
	public UILabel LabelName;
	public UILabel LabelLevelUpText;

	//-----------------------------------------------------------------------------------------------------------//  氇矾函热
	void Awake ()
	{
		Transform[] productionSlotTr = productionPop_Grid.GetComponentsInChildren<Transform>(true);

		// i counts only tagged slots, while q walks every transform, including inactive ones and
		// the grid itself, so slot numbers run 0..n-1 in hierarchy order.
		int i=0; 
		for(int q = 0; q < productionSlotTr.Length; ++q)
		{
			if(productionSlotTr[q].CompareTag("Slot"))
			{
				productionSlotList.Add(productionSlotTr[q].gameObject);
				productionSlotList[i].GetComponent<ProductionSlot>().slotNum = i;
				++i;
			}
		}

		
	}//	Awake () -------------------------
//-----------------------------------------------------------------------------------------------------------//  氇矾函热
# region  氇矾函热捞熬函薄 浅钦刘~
	void Start ()
	{
		GameManager.Instance.productionPopManager = this;
		textData = GameManager.Instance.textData;


		LabelTitle.text = textData.Texts[9].text;
		LabelExplanation.text = textData.Texts[10].text;
	}
#endregion

//---------------------------------------------------------------------------------------------//
# region  秒家狼 荤砺龋免
	void OnEnable ()
	{
		// The coroutine is started by name so it can be stopped by name, and OnEnable restarts it
		// each time the popup is shown again.
		StartCoroutine("BuyChkCoru");
	}

	public IEnumerator BuyChkCoru()
	{	
		while(true)
		{
			// The wait comes before the check, so the first BuyChk runs one second after enabling.
			yield return new WaitForSeconds(1.0f);
			BuyChk();
		}
	}
	public void BuyChk()
	{	
		for(int i = 0; i < productionSlotList.Count; ++i)
		{
			productionSlotList[i].GetComponent<ProductionSlot>().BuyChk();
		}
	}
#endregion
//---------------------------------------------------------------------------------------------//

	public void ActiveUpgradeViewEff(int slotNum)
	{//  甘 己瓢 加己 函版矫 檬扁拳侩 芭
		if(UpgradeViewEff.activeSelf == false)
		{
			UpgradeViewEff.SetActive(true);
		}
		// The panel background takes the popup's current background colour.
		SpriteBack.color = SpritePopBack.color;

		// Resetting before enabling replays each scale tween from its start, even if it finished
		// on an earlier level-up.
		SpriteIcon.GetComponent<TweenScale>().ResetToBeginning();
		SpriteIcon.GetComponent<TweenScale>().enabled = true;

		LabelName.GetComponent<TweenScale>().ResetToBeginning();
		LabelName.GetComponent<TweenScale>().enabled = true;

		LabelLevelUpText.GetComponent<TweenScale>().ResetToBeginning();
		LabelLevelUpText.GetComponent<TweenScale>().enabled = true;

		// The name comes from the first entry stored for this slot number.
		List<ProductionInfo> productionInfoList = GameManager.Instance.productionDic[slotNum];
		
		LabelName.text = productionInfoList[0].name;
		LabelLevelUpText.text = "LEVEL UP!!";
		// Cases 0 to 8 all build "productionUpgrade" plus slotNum + 1, so slot 2 gives
		// "productionUpgrade3". Any other slotNum leaves the previous icon.
		switch(slotNum)
		{
		case 0:
			SpriteIcon.spriteName = "productionUpgrade"+(slotNum +1);
			break;
		case 1:
			SpriteIcon.spriteName = "productionUpgrade"+(slotNum +1);
			break;
		case 2:
			SpriteIcon.spriteName = "productionUpgrade"+(slotNum +1);
			break;
		case 3:
			SpriteIcon.spriteName = "productionUpgrade"+(slotNum +1);
			break;
		case 4:
			SpriteIcon.spriteName = "productionUpgrade"+(slotNum +1);
			break;
		case 5:
			SpriteIcon.spriteName = "productionUpgrade"+(slotNum +1);
			break;
		case 6:
			SpriteIcon.spriteName = "productionUpgrade"+(slotNum +1);
			break;
		case 7:
			SpriteIcon.spriteName = "productionUpgrade"+(slotNum +1);
			break;
		case 8:
			SpriteIcon.spriteName = "productionUpgrade"+(slotNum +1);
			break;
		}

		// Stopping first restarts the three-second timer, so repeated level-ups keep the panel up
		// until three seconds after the latest one.
		StopCoroutine("DisableEff");
		StartCoroutine("DisableEff");
	}

	
//------------------------------------------------------------------------//	
	IEnumerator DisableEff ()
	{
		yield return new WaitForSeconds(3.0f);
		if(UpgradeViewEff.activeSelf == true)
		{
			UpgradeViewEff.SetActive(false);
		}
	}
//------------------------------------------------------------------------//	
	}//
//------------------------------------------------------------------------------------------//
