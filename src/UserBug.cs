/*
 * Applies two startup corrections to saved state. A dia value below -100,000,000,000 has its sign
 * flipped to positive. One second later maxWater is reset from research entry 5 at its current
 * level, and the resource display is refreshed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserBug : MonoBehaviour
{
    void Start()
    {
        // Values between -100,000,000,000 and 0 are left negative.
        if (GameManager.Instance.gameInfo.dia < -100000000000) // 0이하 - 1000억이상일때 강제로 +로 바꿔줌 
        {
            GameManager.Instance.gameInfo.dia *= -1;
        }

        // Invoke calls the method by its name string, so renaming WaterStorageValChange makes this
        // call fail silently.
        Invoke("WaterStorageValChange", 1);
    }

    void WaterStorageValChange() // 물탱크 강제세팅 - 유저별버그 해결
    {
        List<ResearchInfo> researchList = GameManager.Instance.researchDic[5];
        // The stored level is used directly as a list index, so it must be below the number of
        // entries in researchDic[5].
        int rLevel = GameManager.Instance.researchLevelList[5];
        Debug.Log("★ 현재 물 탱크 용량 " + (int)researchList[rLevel].value);
        GameManager.Instance.gameInfo.maxWater = (int)researchList[rLevel].value; // 물 탱크도 세팅
        GameManager.Instance.resourceChk.ViewInfo();
    }
}
