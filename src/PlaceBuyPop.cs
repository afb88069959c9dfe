/*
 * Popup offering one place for purchase with rubies. OnEnable replays the scale tween, fills the
 * labels and sprite for slotNum, then starts a coroutine that recolors the background once a
 * second according to affordability. BuyByn repeats the affordability check, spends the rubies,
 * raises the place's level and refreshes the matching map slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlaceBuyPop : MonoBehaviour
{
    TextData textData;
    public UISprite SpritePlace;
    public UILabel LabelTitle;
    public UILabel LabelName;
    public UILabel LabelText;
    public UILabel LabelPrice;
    public UISprite Background;

    public int slotNum;

    void OnEnable()
    {
        // Rewinds the scale tween and re-enables it so the opening animation replays on every
        // activation.
        gameObject.GetComponent<TweenScale>().ResetToBeginning();
        gameObject.GetComponent<TweenScale>().enabled = true;

        if (GameManager.Instance.textData != null)
        {
            textData = GameManager.Instance.textData;
        }

        LabelTitle.text = textData.Texts[229].text;
        LabelName.text = (slotNum + 1) + " " + textData.Texts[15].text;
        LabelText.text = textData.Texts[230].text;

        // n0 formats with group separators and no decimals, so 1500 shows as 1,500 under an
        // English culture.
        LabelPrice.text = GameManager.Instance.placeBuyList[slotNum].price.ToString("n0");
        SpritePlace.spriteName = "Place" + (slotNum + 1);
        SpritePlace.MakePixelPerfect();

        //활성화되있는 동안
        StartCoroutine("BuyChkCoru");
    }

    /// <summary>
    /// The price is read once when the coroutine starts. Unity stops the coroutine when the popup's
    /// object is deactivated, and each OnEnable starts a new one.
    /// </summary>
    IEnumerator BuyChkCoru()
    {
        long price = GameManager.Instance.placeBuyList[slotNum].price;

        while (true)
        {
            if (GameManager.Instance.gameInfo.ruby < price)
            {
                Background.color = Color.gray;
            }
            else
            {
                Background.color = new Color32(255, 63, 92, 255);
            }

            yield return new WaitForSeconds(1);
        }
    }

    public void BuyByn()
    {
        long price = GameManager.Instance.placeBuyList[slotNum].price;

        if (GameManager.Instance.gameInfo.ruby < price)
        {
            Debug.Log("루비가 부족함");
            return;
        }

        GameManager.Instance.gameInfo.ruby -= price;
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.RubyTween();

        // The level is raised before BuyChk runs, so the slot sees a level above 0 and switches to
        // its bought look.
        GameManager.Instance.placeBuyList[slotNum].level++;
        GameManager.Instance.placeManager.ActivePop(slotNum);

        GameManager.Instance.placeManager.placeSlotList[slotNum].GetComponent<PlaceGameSlot>().BuyChk();
    }

    public void DisableObj()
    {
        GameManager.Instance.placeManager.DisableObj();
    }
}
