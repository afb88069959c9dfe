/*
 * Animates one batch of water on its way into storage. The tween size comes from research level 4.
 * When the move finishes, the water is added to the stock up to the cap, the object hides itself,
 * and the related displays refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaterMove : MonoBehaviour
{
    public int water;
    //------------------------------
    void OnEnable()
    {
        List<ResearchInfo> rInfoList = GameManager.Instance.researchDic[4];
        int level = GameManager.Instance.researchLevelList[4];
        
        // Research value × 0.7, capped at 1, and the tween shrinks to 80 percent of it. A value of
        // 1 gives 0.7 shrinking to 0.56; a value of 2 is capped at 1 and shrinks to 0.8.
        float scale = rInfoList[level].value * 0.7f;
        if(scale >= 1)
        {
            scale = 1f;
        }
        
        gameObject.GetComponent<TweenScale>().from = new Vector3(scale, scale, scale);
        gameObject.GetComponent<TweenScale>().to = new Vector3((scale*0.8f), (scale*0.8f), (scale*0.8f));
    }
    
    public void FinishWaterMove()
    {
        GameManager.Instance.gameInfo.nowWater += water;
        // Water above the cap is discarded, so the stock never ends above maxWater.
        if(GameManager.Instance.gameInfo.nowWater > GameManager.Instance.gameInfo.maxWater)
        {
            GameManager.Instance.gameInfo.nowWater = GameManager.Instance.gameInfo.maxWater;
        }
        
        this.gameObject.SetActive(false);
        
        GameManager.Instance.createWaterChk.ViewInfo();
        GameManager.Instance.createElecChk.ViewInfo();
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.WaterTween();
        
        GameManager.Instance.createElecChk.ActivePlusWaterEff(water);
    }

}
