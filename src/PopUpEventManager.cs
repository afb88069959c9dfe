/*
 * Registers on GameManager and runs a one-shot timer that opens the event popup after 60 s, or
 * after 500–699 s once tutorialViewFlag is set; OKBtn in PopUpEventPop restarts it by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopUpEventManager : MonoBehaviour {

    public GameObject PopUpEvent_PopObj;


    void Start()
    {
        GameManager.Instance.popUpEventManager = this;
        StartCoroutine("EventPopCoru");
    }

    IEnumerator EventPopCoru()
    {
        // 최초 플레이시 1분뒤에 팝업이 뜬다.
        float timer = 0f;
        if(!GameManager.Instance.gameInfo.tutorialViewFlag)
        {
            timer = 60f;
        }
        else
        {
            timer = Random.Range(500, 700);
        }
        
        yield return new WaitForSeconds(timer);

        if (!PopUpEvent_PopObj.activeSelf)
            PopUpEvent_PopObj.SetActive(true);

    }

}
