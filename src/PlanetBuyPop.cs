/*
 * Runs the purchase popup for one planet. PlanetManager sets slotNum and then activates the popup,
 * and OnEnable reads slotNum to fill the labels and start a coroutine that greys the button while
 * the player cannot afford the price. BuyBtn spends the price, marks the planet bought and
 * switches to the upgrade popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlanetBuyPop : MonoBehaviour
{
    private TextData textData;

    public UILabel LabelTitle;
    public UILabel LabelName;
    public UILabel LabelText;
    public UILabel LabelPrice;
    public UISprite SpritePlanet;
    public UISprite Background;

    public int slotNum;



    private void OnEnable()
    {
        // Sprite names count from 1, so slotNum 0 uses planet_1.
        int planetNum = slotNum + 1;
        SpritePlanet.spriteName = "planet_" + planetNum;

        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];
        textData = GameManager.Instance.textData;

        LabelTitle.text = textData.Texts[345].text;
        LabelName.text = planetInfo.name;
        LabelText.text = textData.Texts[346].text;
        LabelPrice.text = planetInfo.BuyPrice.ToString("n0");

        StartCoroutine(nameof(BuyChkCoru));
    }



    private IEnumerator BuyChkCoru()
    {
        // The planet is looked up once when the coroutine starts; only the ruby balance is read
        // again on each tick.
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];

        while (true)
        {
            if (GameManager.Instance.gameInfo.ruby < planetInfo.BuyPrice)
            {
                Background.color = Color.gray;
            }
            else
            {
                Background.color = new Color32(255, 63, 92, 255);
            }

            // Rechecks five times a second; Unity stops the coroutine when the popup is
            // deactivated, and the next OnEnable starts a new one.
            yield return new WaitForSeconds(0.2f);
        }
    }

    public void BuyBtn()
    {
        PlanetInfo planetInfo = GameManager.Instance.planetInfoList[slotNum];

        // The balance is checked again here because the grey color only shows affordability and
        // does not block the tap.
        if (GameManager.Instance.gameInfo.ruby >= planetInfo.BuyPrice)
        {
            GameManager.Instance.gameInfo.ruby -= planetInfo.BuyPrice;
            GameManager.Instance.resourceChk.ViewInfo();
            GameManager.Instance.resourceChk.RubyTween();

            //구매 완료한 행성
            GameManager.Instance.planetInfoList[slotNum].BuyChk = "예";

            //현재 내가 구매한 가격 계산(=판매가)
            GameManager.Instance.planetInfoList[slotNum].myPlanetPrice += planetInfo.BuyPrice;
            // Both recorded prices grow by the price paid, e.g. 0 becomes 5,000 after buying at
            // 5,000; in the shown code later market moves change only systemPlanetPrice.
            GameManager.Instance.planetInfoList[slotNum].systemPlanetPrice += planetInfo.BuyPrice;

            // Closing every popup first lets ActiveUpgradePop activate the upgrade popup again, so
            // its OnEnable reads the new slot.
            DisableObj();
            GameManager.Instance.planetManager.ActiveUpgradePop(slotNum);
        }
    }

    public void DisableObj()
    {
        GameManager.Instance.planetManager.DisablePop();
    }
}
