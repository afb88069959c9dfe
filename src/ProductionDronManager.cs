/*
 * Runs the drone half of the production tab. It gathers the tagged upgrade slots and drone objects
 * under two parents and numbers them by hierarchy order. It then turns on as many drones as the
 * drone-count level allows. While the tab is enabled it rechecks every slot's affordability once a
 * second. After a purchase, ProductionDronSlot calls back through GameManager to refresh all
 * slots, show the level-up popup and, for the count upgrade, add the newly allowed drones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProductionDronManager : MonoBehaviour {

	public GameObject productionPop_Grid;
	public GameObject Drons;
	public UISprite SpritePopBack;
	public GameObject UpgradeViewEff;
	public UISprite SpriteBack;
	public UISprite SpriteIcon;
	public UILabel LabelName, LabelLevelUpText;
	
	//imgSlot 관리 리스트
	public List<GameObject> productionDronSlotList = new List<GameObject>();
	public List<GameObject> dronList = new List<GameObject>();
	
	
	void Awake() {
		// GetComponentsInChildren with true also returns inactive objects and the parent itself,
		// in hierarchy order. k counts only tagged matches, so slotNum equals the index in
		// productionDronSlotList, which is the key ProductionDronSlot uses in productionDronDic.
		Transform[] child = productionPop_Grid.GetComponentsInChildren<Transform>(true);
		int k = 0;
		for (int i = 0; i < child.Length; i++) {
			if(child[i].CompareTag("DronSlot")) {
				productionDronSlotList.Add(child[i].gameObject);
				productionDronSlotList[k].GetComponent<ProductionDronSlot>().slotNum = k;
				k++;
			}
		}
		
		//Drons
		child = Drons.GetComponentsInChildren<Transform>(true);
		k = 0;
		for (int i = 0; i < child.Length; i++) {
			if(child[i].CompareTag("DronObj")) {
				dronList.Add(child[i].gameObject);
				dronList[k].GetComponent<ProductionDronObj>().slotNum = k;
				k++;
			}
        }
        //다이 드론 비활성화
        for (int i = 0; i < dronList.Count; i++) {
            dronList[i].SetActive(false);
		}
	}
    
	// Use this for initialization
	void Start () {
		//productionDronManager제네리얼스태틱
		GameManager.Instance.productionDronManager = this;
		StartCoroutine("DiaDronLoad");
	}
	
    public IEnumerator DiaDronLoad() {
		// Entry 0 is the drone-count upgrade: its value at the current level is the number of
		// drones allowed, and dronList must hold at least that many.
		List<ProductionDronInfo> list = GameManager.Instance.productionDronDic[0];
		int level = GameManager.Instance.productionDronLevelList[0];
		int dronNum = (int)list[level].value;
		
		for (int i = 0; i < dronNum; i++) {
			// Active drones are skipped without a pause, so a rerun after an upgrade only adds the
			// new ones, each after a random 1 to 2 seconds.
			if(dronList[i].activeSelf) {
				continue;
			}
			
			dronList[i].SetActive(true);
			float timer = UnityEngine.Random.Range(1.0f,2.0f);
			yield return new WaitForSeconds(timer);
		}
	}
    
	
	//생산탭 켜질때 마다 실행되는 함수
	void OnEnable() {
		// Unity stops a GameObject's coroutines when it is deactivated, so each time the tab opens
		// a new one-second polling loop starts.
		StartCoroutine("BuyChkCoru");
	}
	
	public IEnumerator BuyChkCoru() {
		while(true) {
            yield return new WaitForSeconds(1.0f);
            BuyChk();
		}
	}
	
	public void BuyChk() {
		for (int i = 0; i < productionDronSlotList.Count; i++) {			
			productionDronSlotList[i].GetComponent<ProductionDronSlot>().BuyChk();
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
		
		
		
		List<ProductionDronInfo> list = GameManager.Instance.productionDronDic[slotNum];
		
		LabelName.text = list[0].name;
		LabelLevelUpText.text = "LEVEL UP!!";
		
		// Every case builds the same name, so slot 2 shows ProductionDronIcon3; a slot number
		// outside 0 to 3 keeps the previous icon.
		switch (slotNum) {
			case 0:
				SpriteIcon.spriteName = "ProductionDronIcon"+(slotNum+1);
				break;
			case 1:
				SpriteIcon.spriteName = "ProductionDronIcon"+(slotNum+1);
				break;
			case 2:
				SpriteIcon.spriteName = "ProductionDronIcon"+(slotNum+1);
				break;
			case 3:
				SpriteIcon.spriteName = "ProductionDronIcon"+(slotNum+1);
				break;
		}
		
		// Stopping first restarts the 3-second hide timer, so a second purchase keeps the popup up
		// for a full 3 seconds from the latest one.
		StopCoroutine("DisableEff");
		StartCoroutine("DisableEff");
	}
	
	IEnumerator DisableEff () {
		yield return new WaitForSeconds(3.0f);
		if(UpgradeViewEff.activeSelf) {
			UpgradeViewEff.SetActive(false);
		}
	}
}
