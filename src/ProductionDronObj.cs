/*
 * Flies one delivery drone in a repeating cycle. After a random delay it shows a diamond and flies
 * left at the drone-speed upgrade's rate until x passes -380. There it pays the reward upgrade's
 * value in diamonds plus some experience, then flies right past x = 0 and starts over after a
 * second. Enabling the object resets position and flag and starts the cycle; ProductionDronManager
 * sets slotNum and decides when it is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProductionDronObj : MonoBehaviour {
	
	public int slotNum;
	bool returnFlag = false;
	
	public GameObject SpriteDia, GetDia;
	public UILabel LabelPrice;
	
	void OnEnable() {
		
		// The Sprite child bobs toward a new random height between 8 and 11 each time the drone is
		// enabled.
		gameObject.transform.Find("Sprite").GetComponent<TweenPosition>().to = new Vector3(0.0f, UnityEngine.Random.Range(8.0f, 11.0f), 0.0f);
		gameObject.transform.Find("Sprite").GetComponent<TweenPosition>().ResetToBeginning();
		gameObject.transform.Find("Sprite").GetComponent<TweenPosition>().enabled = true;
		SpriteDia.SetActive(false);		returnFlag = false;
		
		
		gameObject.transform.localPosition = Vector3.zero;
		StartCoroutine("UpdateCoru");
	}
	
	IEnumerator UpdateCoru () {
		float waitTimer = UnityEngine.Random.Range(2.0f, 3.5f);
		yield return new WaitForSeconds(waitTimer);
		
		SpriteDia.SetActive(true);
		
		// The int overload of Random.Range excludes its upper bound, so the diamond gets a
		// whole-degree tilt from 0 to 359.
		float rotZ = UnityEngine.Random.Range(0, 360);
		SpriteDia.transform.rotation = Quaternion.Euler(0.0f, 0.0f, rotZ);
		GetDia.SetActive(false);
        
        List<ProductionDronInfo> list;
        int level = 0;
        
        while(!returnFlag) {
            yield return null;
            list = GameManager.Instance.productionDronDic[1];
            level = GameManager.Instance.productionDronLevelList[1];
            // Speed is read every frame so a speed upgrade takes effect mid-flight. It is per second
            // (the step at the game's 60 fps), and Translate scales it by the frame's time.
            float speed = list[level].value * 0.7f / 60f;
            
            gameObject.transform.Translate(Vector3.left * Time.deltaTime * speed);
			// returnFlag switches the loop from outbound to return; it is reset in OnEnable so a
			// re-enabled drone flies out again.
			if(gameObject.transform.localPosition.x < -380.0f) {
				returnFlag = true;
			}
        }
        
        //먹음
        SpriteDia.SetActive(false);
		GetDia.SetActive(true);
        
        list = GameManager.Instance.productionDronDic[2];
        level = GameManager.Instance.productionDronLevelList[2];
        
        // Entry 2 is the reward upgrade; the int cast drops any fraction, so a value of 12.7 adds
        // 12 diamonds.
        float price = list[level].value;
        
        GameManager.Instance.gameInfo.dia += (int)price;
		GameManager.Instance.resourceChk.ViewInfo();
		GameManager.Instance.resourceChk.DiaTween();
		LabelPrice.text = "+"+price.ToString("n0");
        GetDiaTweenEff();
        
        //다이 수집 시 경험치 획득
        int exp = GameManager.Instance.gameInfo.level/2;
        if (exp == 0) {
            exp = 1;
        }
        GameManager.Instance.gameInfo.nowExp += exp;
        GameManager.Instance.exp.ExpBarChk();
        
        
        yield return new WaitForSeconds(2.0f);
        GetDia.SetActive(false);
        
        while(returnFlag) {
            yield return null;
            list = GameManager.Instance.productionDronDic[1];
            level = GameManager.Instance.productionDronLevelList[1];
            float speed = list[level].value * 0.7f / 60f;
            
            gameObject.transform.Translate(Vector3.right * Time.deltaTime * speed);
            
			// The drone stops just past x = 0 rather than on it; only OnEnable puts it back at
			// exactly zero.
			if(gameObject.transform.localPosition.x > 0.0f) {
				returnFlag = false;
			}
        }
        
		yield return new WaitForSeconds(1.0f);
		// A new run of the cycle starts as this one ends, so the drone keeps looping while it
		// stays active.
		StartCoroutine("UpdateCoru");
	}
    
    public void GetDiaTweenEff() {
        GetDia.GetComponent<TweenPosition>().ResetToBeginning();
		GetDia.GetComponent<TweenPosition>().enabled = true;
        
		// The array includes GetDia's own transform; the name check skips transforms named GetDia,
		// and every other one must carry a TweenColor.
		Transform[] child = GetDia.GetComponentsInChildren<Transform>(true);
		for (int i = 0; i < child.Length; i++) {
			if(child[i].name == "GetDia") {
				continue;
			}
            
			child[i].gameObject.GetComponent<TweenColor>().ResetToBeginning();
			child[i].gameObject.GetComponent<TweenColor>().enabled = true;
		}
    }
}
