/*
 * Schedules the water seller's visits and owns its trade popups. Start registers this instance on
 * GameManager so WaterSeller can reach it, then schedules the first visit; each visit ends with
 * WaterSeller calling ActionWaterSeller again, giving a repeating cycle of delay, activation and
 * departure. Closing a popup through DisableWaterSellPop also pushes the seller into its next
 * state.
 */
using UnityEngine;
using System;

public class WaterSellerManager : MonoBehaviour {

    private TextData textData;
    public GameObject WaterSellerPop;
    public GameObject CleanWaterSellerPop;
    public GameObject DirtyWaterSellerPop;
    public GameObject WaterSellerObj;

	// Use this for initialization
    void Start()
    {
        GameManager.Instance.waterSellerManager = this;
        textData = GameManager.Instance.textData;
        ActionWaterSeller();
    }

    public void ActionWaterSeller()
    {
        // The int overload of Random.Range is used, so the delay is a whole number of seconds from
        // 240 to 319.
        float delay = UnityEngine.Random.Range(240, 320);
        Invoke("ActiveWaterSeller", delay);
    }

    public void ActiveWaterSeller()
    {
        // Activation runs WaterSeller.OnEnable, which resets the cart for a new visit.
        if (!(WaterSellerObj.activeSelf))
        {
            WaterSellerObj.SetActive(true);
        }
    }

    public void ActiveCleanPop()
    {
        WaterSellerPop.SetActive(true);
        CleanWaterSellerPop.SetActive(true);
    }

    public void ActiveDirtyPop()
    {
        WaterSellerPop.SetActive(true);
        DirtyWaterSellerPop.SetActive(true);
    }

    public void DisableWaterSellPop(string val)
    {
        if(WaterSellerPop.activeSelf)
        {
            WaterSellerPop.SetActive(false);
        }
        if(CleanWaterSellerPop.activeSelf)
        {
            CleanWaterSellerPop.SetActive(false);
        }
        if(DirtyWaterSellerPop.activeSelf)
        {
            DirtyWaterSellerPop.SetActive(false);
        }

        // The string picks the seller's next state: the first value sends it toward the second
        // tank, the second sends it off screen, and any other value only closes the popups.
        if(val == "깨끗한 물 팝업창을 끔")
        {
            WaterSellerObj.GetComponent<WaterSeller>().state = WaterSeller.STATE.더러운물탱크로이동;
        }
        else if(val == "더러운 물 팝업창을 끔")
        {
            WaterSellerObj.GetComponent<WaterSeller>().state = WaterSeller.STATE.화면바깥으로이동;
        }
    }
}
