/*
 * Owns the planet popups and slowly moves planet market prices. Awake numbers the tagged planet
 * buttons by hierarchy order and hides both popups, and Start registers this manager on
 * GameManager and starts the price coroutine. The Active methods set a slot number on a popup
 * before activating it and replay its scale tween. DisablePop closes every popup layer at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlanetManager : MonoBehaviour
{
    private TextData textData;

    public UILabel LabelTitle;
    public UILabel LabelExplanation;

    public GameObject Planets;
    public GameObject PlanetPopObj;
    public GameObject PlanetPop;
    public GameObject BuyPop;
    public GameObject UpgradePop;
    public GameObject SellComplete;

    public List<GameObject> planetBtnList = new List<GameObject>();



    private void Awake()
    {
        Transform[] childList = Planets.GetComponentsInChildren<Transform>(true);
        int slotCnt = 0;
        for (int a = 0; a < childList.Length; a++)
        {
            // Slot-tagged children under Planets, inactive ones included, get slotNum 0, 1, 2 and
            // so on in hierarchy order, the index used into planetInfoList.
            if (childList[a].CompareTag("Slot"))
            {
                planetBtnList.Add(childList[a].gameObject);
                planetBtnList[slotCnt].GetComponent<PlanetBtn>().slotNum = slotCnt;
                slotCnt++;
            }
        }

        BuyPop.SetActive(false);
        UpgradePop.SetActive(false);
    }



    private void Start()
    {
        textData = GameManager.Instance.textData;

        LabelTitle.text = textData.Texts[347].text;
        LabelExplanation.text = textData.Texts[348].text;

        GameManager.Instance.planetManager = this;
        StartCoroutine(nameof(PlanetPriceCoru));
    }

    public IEnumerator PlanetPriceCoru()
    {
        while (true)
        {
            // The int overload returns a whole number from 120 to 179, so a price change is tried
            // every two to three minutes.
            float timer = Random.Range(120, 180);

            yield return new WaitForSeconds(timer);

            // No change is applied while PlanetPopObj is active, and the next try comes only after
            // another full interval.
            if (PlanetPopObj.activeSelf == false)
            {
                for (int i = 0; i < GameManager.Instance.planetInfoList.Count; i++)
                {
                    if (GameManager.Instance.planetInfoList[i].BuyChk != "아니오")
                    {
                        // Integer division gives one percent, rounded down, and the int range -3
                        // to 4 scales it. Example: a price of 25,000 gives 250, so 4 adds 1,000
                        // and -3 takes 750; prices under 100 give 0 and never move.
                        long value = GameManager.Instance.planetInfoList[i].systemPlanetPrice / 100;
                        long percent = Random.Range(-3, 5);
                        long plus = value * percent;

                        GameManager.Instance.planetInfoList[i].systemPlanetPrice += plus;
                        Debug.Log("행성 시세 변동값 " + plus);
                    }
                }
            }
        }
    }



    public void ActiveBuyPop(int slotNum)
    {
        Debug.Log("★ 행성 구매창을 띄운다. " + slotNum);

        if (PlanetPop.activeSelf == false)
        {
            PlanetPop.SetActive(true);
        }

        // slotNum must be set before activation because PlanetBuyPop reads it in OnEnable; if the
        // popup is already active, OnEnable does not run again.
        BuyPop.GetComponent<PlanetBuyPop>().slotNum = slotNum;
        if (BuyPop.activeSelf == false)
        {
            BuyPop.SetActive(true);
        }

        // Rewinding and enabling the tween replays the scale animation on every open.
        BuyPop.GetComponent<TweenScale>().ResetToBeginning();
        BuyPop.GetComponent<TweenScale>().enabled = true;
    }

    public void ActiveUpgradePop(int slotNum)
    {
        Debug.Log("★ 행성 업그레이드창을 띄운다. " + slotNum);

        if (PlanetPop.activeSelf == false)
        {
            PlanetPop.SetActive(true);
        }

        UpgradePop.GetComponent<PlanetUpgradePop>().slotNum = slotNum;
        if (UpgradePop.activeSelf == false)
        {
            UpgradePop.SetActive(true);
        }

        UpgradePop.GetComponent<TweenScale>().ResetToBeginning();
        UpgradePop.GetComponent<TweenScale>().enabled = true;
    }

    /// <summary>
    /// Deactivates every layer unconditionally, including the shared PlanetPop parent.
    /// </summary>
    public void DisablePop()
    {
        PlanetPop.SetActive(false);
        BuyPop.SetActive(false);
        UpgradePop.SetActive(false);
        SellComplete.SetActive(false);
    }

    public void SellCompletePop()
    {
        // Called right after DisablePop in the sell flow, so the root comes back with only the
        // completion panel.
        PlanetPop.SetActive(true);
        SellComplete.SetActive(true);
    }
}
