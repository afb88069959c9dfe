/*
 * Runs the research tab: it collects tagged research slots, fills the title texts and sets scene
 * animations from current research levels. These are a rotation speed, another tween's duration, a
 * storage sprite's scale and the fill of up to three stacked bars. While enabled it rechecks every
 * slot's affordability once a second. ActiveUpgradeViewEff shows the level-up popup for 3 seconds.
 * Start registers the instance on GameManager and applies LevelUpEff, a public method that
 * recomputes these visuals from current levels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResearchPopManager : MonoBehaviour {

	TextData textData;
    
	public GameObject researchPop_Grid;
	public UILabel LabelTitle;
	public UILabel LabelExplanation;
	public UISprite SpritePopBack;
	public GameObject UpgradeViewEff;
	public UISprite SpriteBack;
	public UISprite SpriteIcon;
	public UILabel LabelName;
	public UILabel LabelLevelUpText;
	
	//imgSlot 관리 리스트
	public List<GameObject> researchSlotList = new List<GameObject>();
	
	//전기
	public List<GameObject> SpriteElecSub = new List<GameObject>();
	/// <summary>
	/// Paired with SpriteElecSub by index; DirtyWaterStorageChk needs at least three entries in
	/// each list.
	/// </summary>
	public List<GameObject> SpriteElecValueSub = new List<GameObject>();
	public GameObject SpriteElecCicle, SpriteElecChoo, WaterStorage;
	
	
	void Awake() {
		// Tagged Slot objects, inactive ones included, are numbered in hierarchy order, and that
		// number is the key into researchDic and researchLevelList.
		Transform[] child = researchPop_Grid.GetComponentsInChildren<Transform>(true);
		int k = 0;
		for (int i = 0; i < child.Length; i++) {
			if(child[i].CompareTag("Slot")) {
				researchSlotList.Add(child[i].gameObject);
				researchSlotList[k].GetComponent<ResearchSlot>().slotNum = k;
				k++;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		
		GameManager.Instance.researchPopManager = this;
		
		textData = GameManager.Instance.textData;
		LabelTitle.text = textData.Texts[11].text;
		LabelExplanation.text = textData.Texts[12].text;
		
		LevelUpEff();
	}
    
    //레벨업하면 이펙트 보여줌
    public void LevelUpEff () {
		Debug.Log("레벨업에 따른 게임상 이미지들의 효과");
		int level;
		
		List<ResearchInfo> list = GameManager.Instance.researchDic[2];
		level = GameManager.Instance.researchLevelList[2];
		// A higher value shortens the rotation: value 9 gives (100 - 10) / 10 + 1 = 10 seconds,
		// value 49 gives 6, value 99 gives 1.
		SpriteElecCicle.GetComponent<TweenRotation>().duration = (100-(list[level].value+1)) /10f + 1;
		
		list = GameManager.Instance.researchDic[1];
		level = GameManager.Instance.researchLevelList[1];
		// Here a higher value lengthens the tween: value 2 gives 1 second, value 8 gives 3.
		SpriteElecChoo.GetComponent<TweenPosition>().duration = (list[level].value+1) / 3f;
		
		
		
		//지하수 저장소 애니
		list = GameManager.Instance.researchDic[5];
		level = GameManager.Instance.researchLevelList[5];
		
		// Uses the entry's level field: level 30 gives 0.30 + 0.35 = 0.65, and from 65 upward the
		// scale is capped at 1.
		float scale = list[level].level * 0.01f;
		scale += 0.35f;
		if(scale > 1) {
			scale = 1;
		}
		WaterStorage.transform.localScale = new Vector3(scale, scale, scale);
		
		
		DirtyWaterStorageChk();
    }
	
	
	//생산탭 켜질때 마다 실행되는 함수
	void OnEnable() {
		// Coroutines end when the GameObject is deactivated, so each time the tab opens the
		// one-second affordability loop starts anew.
		StartCoroutine("BuyChkCoru");
	}
	
	public IEnumerator BuyChkCoru() {
		while(true) {
            yield return new WaitForSeconds(1.0f);
            BuyChk();
		}
	}
	
	public void BuyChk() {
		for (int i = 0; i < researchSlotList.Count; i++) {			
			researchSlotList[i].GetComponent<ResearchSlot>().BuyChk();
		}
	}
	
	
	public void ActiveUpgradeViewEff (int slotNum) {
		
		if(!UpgradeViewEff.activeSelf) {
			UpgradeViewEff.SetActive(true);
		}
		
		SpriteBack.color = SpritePopBack.color;
		
		SpriteIcon.GetComponent<TweenScale>().ResetToBeginning();
		SpriteIcon.GetComponent<TweenScale>().enabled = true;
		
		LabelName.GetComponent<TweenScale>().ResetToBeginning();
		LabelName.GetComponent<TweenScale>().enabled = true;
		
		LabelLevelUpText.GetComponent<TweenScale>().ResetToBeginning();
		LabelLevelUpText.GetComponent<TweenScale>().enabled = true;
		
		
		
		List<ResearchInfo> list = GameManager.Instance.researchDic[slotNum];
		
		LabelName.text = list[0].name;
		LabelLevelUpText.text = "LEVEL UP!!";
		
		// Every case builds the same name, so slot 4 shows researchUpgrade5; a number outside 0 to
		// 9 keeps the previous icon.
		switch (slotNum) {
			case 0:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
			case 1:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
			case 2:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
			case 3:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
			case 4:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
			case 5:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
			case 6:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
			case 7:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
			case 8:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
			case 9:
				SpriteIcon.spriteName = "researchUpgrade"+(slotNum+1);
				break;
		}
		
		// Restarting the hide timer keeps the popup up for a full 3 seconds after the latest
		// purchase.
		StopCoroutine("DisableEff");
		StartCoroutine("DisableEff");
	}
	
	IEnumerator DisableEff () {
		yield return new WaitForSeconds(3.0f);
		if(UpgradeViewEff.activeSelf) {
			UpgradeViewEff.SetActive(false);
		}
	}
    
    public void DirtyWaterStorageChk () {
        
		List<ResearchInfo> list = GameManager.Instance.researchDic[0];
		int level = GameManager.Instance.researchLevelList[0];
        
        // Three stacked bars fill in turn from one count, the level field of research 0. Each bar
        // is capped at 78, its value sprite is 23 shorter and capped at 54, bar 1 is offset by 34
        // and bar 2 by 68. For 50, bar 0 gets 94, clamped to 78 with a 54 value sprite, then bar 1
        // gets 44 + 16 = 60 with a value sprite of 37.
        int height = 44 + list[level].level;
        
        for (int i = 0; i < SpriteElecSub.Count; i++) {
            
            // At research level 0 the loop ends at once and no bar is activated.
            if(level == 0) {
				break;
			}
			
            if(!SpriteElecSub[i].activeSelf) {
                SpriteElecSub[i].SetActive(true);
            }
            if(!SpriteElecValueSub[i].activeSelf) {
                SpriteElecValueSub[i].SetActive(true);
            }
            
            // Bars already taller than 78 are skipped; only the first remaining bar is set, then
            // the loop breaks.
            if(SpriteElecSub[i].GetComponent<UISprite>().localSize.y > 78) {
                continue;
            }
            Debug.Log("list[level].level " + list[level].level);
            SpriteElecSub[i].GetComponent<UISprite>().height = height;
            SpriteElecValueSub[i].GetComponent<UISprite>().height = height - 23;
            
            if(SpriteElecSub[i].GetComponent<UISprite>().height > 78) {
                SpriteElecSub[i].GetComponent<UISprite>().height = 78;
                if(!SpriteElecSub[1].activeSelf) {
                    SpriteElecSub[1].SetActive(true);
                }
                if(!SpriteElecValueSub[1].activeSelf) {
                    SpriteElecValueSub[1].SetActive(true);
                }
            }
            if(SpriteElecValueSub[i].GetComponent<UISprite>().height > 54) {
                SpriteElecValueSub[i].GetComponent<UISprite>().height = 54;
            }
            
            break;
        }
        
        
        if(SpriteElecSub[0].GetComponent<UISprite>().height == 78) {
            // Bar 1 grows only once bar 0 sits exactly at its 78 cap.
            height = 44 + (list[level].level-34);
            
            SpriteElecSub[1].GetComponent<UISprite>().height = height;
            SpriteElecValueSub[1].GetComponent<UISprite>().height = height - 23;
            
            if(SpriteElecSub[1].GetComponent<UISprite>().height > 78) {
                SpriteElecSub[1].GetComponent<UISprite>().height = 78;
                if(!SpriteElecSub[2].activeSelf) {
                    SpriteElecSub[2].SetActive(true);
                }
                if(!SpriteElecValueSub[2].activeSelf) {
                    SpriteElecValueSub[2].SetActive(true);
                }
            }
            if(SpriteElecValueSub[1].GetComponent<UISprite>().height > 54) {
                SpriteElecValueSub[1].GetComponent<UISprite>().height = 54;
            }
        }
        
        if(SpriteElecSub[1].GetComponent<UISprite>().height == 78) {
            // Bar 2 takes the count minus 68 plus 13, so 100 gives 89, clamped to 78, and its
            // value sprite is 25 shorter rather than 23.
            height = 44 + (list[level].level-68);
            height += 13;
            
            SpriteElecSub[2].GetComponent<UISprite>().height = height;
            SpriteElecValueSub[2].GetComponent<UISprite>().height = height - 25;
            
            if(SpriteElecSub[2].GetComponent<UISprite>().height > 78) {
                SpriteElecSub[2].GetComponent<UISprite>().height = 78;
            }
        }
    }
}
