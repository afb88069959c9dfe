/*
 * Shows and buys one drone upgrade. slotNum, set by ProductionDronManager, selects the level table
 * in productionDronDic and the current level in productionDronLevelList. Entry [level] is what is
 * owned and entry [level+1] is the next step with its price, so each table needs maxLavel+1
 * entries. BuyChk colours the button by affordability. BuyBtn spends diamonds, raises the level
 * and has the manager refresh every slot and show the level-up popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProductionDronSlot : MonoBehaviour {

	TextData textData;
	public int slotNum;
	public int maxLavel = 100;
	float color;
	public UILabel LabelName, LabelExplanation;
	public UILabel LabelValue, LabelPrice;
	public UISprite SpriteOutLine;
    public UISprite Btn_Background;
    
	// Use this for initialization
	void Start () {
		textData = GameManager.Instance.textData;
		
		// Scale factor from 0 to 255 channel values to Unity's 0 to 1 range; 160 * color is about
		// 0.627.
		color = 1.0f/255.0f;
		ViewInfo();
		
		BuyChk();
	}

	public void ViewInfo() {
		
		List<ProductionDronInfo> list = GameManager.Instance.productionDronDic[slotNum];
		
		int level = GameManager.Instance.productionDronLevelList[slotNum];
        
		// Entry 0 of the table supplies the name and description for every level.
		LabelName.text = "LV."+level + " " + list[0].name;
		LabelExplanation.text = list[0].explanation;
		
		ValueInfo();
		
		// Below the cap the next level's price is shown, so level 4 shows list[5].price; at
		// maxLavel the label reads MAX and list[level+1] is not read.
		if(level < maxLavel) {
			LabelPrice.text = list[level+1].price.ToString("n0");
		}
		else {
            LabelPrice.text = "MAX";
		}
	}
	
	
	void ValueInfo() {
		List<ProductionDronInfo> list = GameManager.Instance.productionDronDic[slotNum];
		
		int level = GameManager.Instance.productionDronLevelList[slotNum];
		
		switch (slotNum) {
            //드론 제한개수
			case 0:
                if(level < maxLavel) {
                    // Texts 17 and 19 prefix the current and next values; at the cap only the
                    // current value is shown.
                    LabelValue.text = textData.Texts[17].text + " " + list[level].value.ToString("") + "\n" + textData.Texts[19].text + " " + list[level+1].value.ToString("");
                }
                else {
                    LabelValue.text = list[level].value.ToString("");
                }
            break;
            
            //다이 드론 속도
			case 1:
                if(level < maxLavel) {
                    LabelValue.text = textData.Texts[17].text + " " + list[level].value.ToString() + "\n" + textData.Texts[19].text + " " + list[level+1].value.ToString();
                }
                else {
                    // Only the speed upgrade appends the Texts[3] unit at max level.
                    LabelValue.text = list[level].value + textData.Texts[3].text;
                }
            break;
            
            //다이 드론 보상금액
			case 2:
                if(level < maxLavel) {
                    LabelValue.text = textData.Texts[17].text + " " + list[level].value.ToString() + "\n" + textData.Texts[19].text + " " + list[level+1].value.ToString();
                }
                else {
                    LabelValue.text = list[level].value.ToString();
                }
            break;
            
			case 3:
                if(level < maxLavel) {
                    LabelValue.text = textData.Texts[17].text + " " + list[level].value + "\n" + textData.Texts[19].text + " " + list[level+1].value;
                }
                else {
                    LabelValue.text = list[level].value.ToString("n0");
                }
            break;
            
		}
	}

	public void BuyChk() {
		List<ProductionDronInfo> list = GameManager.Instance.productionDronDic[slotNum];
		
		int level = GameManager.Instance.productionDronLevelList[slotNum];
		
		// The cap is tested before the price lookup, so a maxed slot never indexes past the last
		// table entry.
		if(level >= maxLavel) {
			SpriteOutLine.color = Color.gray;
            Btn_Background.color = Color.gray;
			return;
		}
		
		if(GameManager.Instance.gameInfo.dia >= list[level+1].price) {
			SpriteOutLine.color = new Color(color*0.0f, color*160.0f, color*255.0f);
            Btn_Background.color = new Color(color*0.0f, color*160.0f, color*255.0f);
		}
		else {
			SpriteOutLine.color = Color.gray;
            Btn_Background.color = Color.gray;
		}
	}

	public void BuyBtn() {
		List<ProductionDronInfo> list = GameManager.Instance.productionDronDic[slotNum];
		
		int level = GameManager.Instance.productionDronLevelList[slotNum];
		
		if(level >= maxLavel) {
			Debug.Log("★ 최고 레벨임!!");
			return;
		}
		if(GameManager.Instance.gameInfo.dia < list[level+1].price) {
			Debug.Log("★ 다이가 부족함");
			return;
		}
		
		//다이 차감시키기
		GameManager.Instance.gameInfo.dia -= list[level+1].price;
		// The level rises only after list[level+1].price has been paid, so the new level matches
		// the entry just bought.
		GameManager.Instance.productionDronLevelList[slotNum]++;
		
		ViewInfo();
		
		// Every slot is rechecked, not just this one, because the spend can leave other upgrades
		// unaffordable.
		GameManager.Instance.productionDronManager.BuyChk();
		
		GameManager.Instance.resourceChk.ViewInfo();
		GameManager.Instance.resourceChk.DiaTween();
		
		GameManager.Instance.productionDronManager.ActiveUpgradeViewEff(slotNum);
		
		// Slot 0 is the drone count; rerunning DiaDronLoad activates only the drones the new level
		// adds.
		if (slotNum == 0) {
			GameManager.Instance.productionDronManager.StartCoroutine("DiaDronLoad");
		}
		
        
	}
}
