/*
 * Shows and buys one production upgrade, using productionDic and productionLevelList. slotNum is
 * the index into both. Entry [level] is the owned value and entry [level+1] the next value and its
 * price, with maxLavel capping the level. ValueInfo formats the values with a per-slot unit, and
 * BuyChk colours the button by affordability. BuyBtn spends diamonds, raises the level and has
 * productionPopManager refresh all slots and show the level-up popup; a slot 0 purchase also calls
 * walkHumanManager.LoadWalkHuman.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProductionSlot : MonoBehaviour {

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
		
		// Converts 0 to 255 channel values to Unity's 0 to 1 range for BuyChk's (0, 160, 255)
		// colour.
		color = 1.0f/255.0f;
		ViewInfo();
		
		BuyChk();
	}
	
	public void ViewInfo() {
		
		List<ProductionInfo> list = GameManager.Instance.productionDic[slotNum];
		
		int level = GameManager.Instance.productionLevelList[slotNum];
		
		LabelName.text = "LV."+level + " " + list[0].name;
		// Entry 0 holds the name and description shared by all levels of this upgrade.
		LabelExplanation.text = list[0].explanation;
		
		ValueInfo();
		
		// At level 4 the label shows list[5].price; at maxLavel it shows MAX, so no entry past the
		// table's end is read.
		if(level < maxLavel) {
			LabelPrice.text = list[level+1].price.ToString("n0");
		}
		else {
			LabelPrice.text = "MAX";
		}
	}
	
	
	void ValueInfo() {
		List<ProductionInfo> list = GameManager.Instance.productionDic[slotNum];
		
		int level = GameManager.Instance.productionLevelList[slotNum];
		
		// Below the cap each case prints the current and next values after Texts[17] and
		// Texts[19]; at the cap it prints only the current value. The cases differ in unit:
		// Texts[18] for slot 0, Texts[3] for slots 1, 4 and 6, and a percent sign for slots 2, 3
		// and 8. A slot number above 8 leaves LabelValue unchanged.
		switch (slotNum) {
			case 0:
                if(level < maxLavel) {
                    LabelValue.text = textData.Texts[17].text + " " + list[level].value + textData.Texts[18].text + "\n" + textData.Texts[19].text + " " + list[level+1].value + textData.Texts[18].text;
                }
                else {
                    LabelValue.text = list[level].value + textData.Texts[18].text;
                }
            break;
            
			case 1:
                if(level < maxLavel) {
                    LabelValue.text =  textData.Texts[17].text + " " + list[level].value + textData.Texts[3].text + "\n" + textData.Texts[19].text + " " + list[level+1].value + textData.Texts[3].text;
                }
                else {
                    LabelValue.text = list[level].value + textData.Texts[3].text;
                }
            break;
            
			case 2:
                if(level < maxLavel) {
                    LabelValue.text =  textData.Texts[17].text + " " + list[level].value + "%" + "\n" + textData.Texts[19].text + " " + list[level+1].value + "%";
                }
                else {
                    LabelValue.text = list[level].value +"%";
                }
            break;
            
			case 3:
                if(level < maxLavel) {
                    LabelValue.text =  textData.Texts[17].text + " " + list[level].value + "%" + "\n" + textData.Texts[19].text + " " + list[level+1].value + "%";
                }
                else {
                    LabelValue.text = list[level].value +"%";
                }
            break;
            
			case 4:
                if(level < maxLavel) {
                    LabelValue.text =  textData.Texts[17].text + " " + list[level].value + textData.Texts[3].text + "\n" + textData.Texts[19].text + " " + list[level+1].value + textData.Texts[3].text;
                }
                else {
                    LabelValue.text = list[level].value + textData.Texts[3].text;
                }
            break;
            
			case 5:
                if(level < maxLavel) {
                    // Texts[20] goes before each value below the cap but after the value at the
                    // cap; slot 7 does the same with Texts[21].
                    LabelValue.text =  textData.Texts[17].text + " " + textData.Texts[20].text + " " + list[level].value + "\n" + textData.Texts[19].text + " " + textData.Texts[20].text +  " " + list[level+1].value;
                }
                else {
                    LabelValue.text = list[level].value + textData.Texts[20].text;
                }
            break;
            
			case 6:
                if(level < maxLavel) {
                    LabelValue.text =  textData.Texts[17].text + " " + list[level].value + textData.Texts[3].text + "\n" + textData.Texts[19].text + " " + list[level+1].value + textData.Texts[3].text;
                }
                else {
                    LabelValue.text = list[level].value + textData.Texts[3].text;
                }
            break;
            
			case 7:
                if(level < maxLavel) {
                    LabelValue.text = textData.Texts[17].text + " " + textData.Texts[21].text + " " + list[level].value + "\n" + textData.Texts[19].text + " " + textData.Texts[21].text + " " + list[level+1].value;
                }
                else {
                    LabelValue.text = list[level].value + textData.Texts[21].text;
                }
            break;
            
			case 8:
                if(level < maxLavel) {
                    LabelValue.text =  textData.Texts[17].text + " " + list[level].value + "%" + "\n" + textData.Texts[19].text + " " + list[level+1].value + "%";
                }
                else {
                    LabelValue.text = list[level].value +"%";
                }
            break;
		}
	}

	public void BuyChk() {
		List<ProductionInfo> list = GameManager.Instance.productionDic[slotNum];
		
		int level = GameManager.Instance.productionLevelList[slotNum];
		
		// The cap is tested before list[level+1] is read, so a maxed slot stays grey without
		// indexing past the table.
		if(level >= maxLavel) {
			SpriteOutLine.color = Color.gray;
            Btn_Background.color = Color.gray;
			return;
		}
		
		// A diamond count equal to the price already counts as affordable, matching BuyBtn, which
		// rejects only a strictly smaller count.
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
		List<ProductionInfo> list = GameManager.Instance.productionDic[slotNum];
		
		int level = GameManager.Instance.productionLevelList[slotNum];
		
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
		GameManager.Instance.productionLevelList[slotNum]++;
		
		ViewInfo();
		
		// All production slots are rechecked because the spend may leave others unaffordable.
		GameManager.Instance.productionPopManager.BuyChk();
		
		GameManager.Instance.resourceChk.ViewInfo();
		GameManager.Instance.resourceChk.DiaTween();
		
		GameManager.Instance.productionPopManager.ActiveUpgradeViewEff(slotNum);
		
        
		if (slotNum == 0) {
			GameManager.Instance.walkHumanManager.LoadWalkHuman();
		}
		
	}
}
