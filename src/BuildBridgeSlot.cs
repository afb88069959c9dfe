/*
 * Shop row for the bridge upgrade. It shows the current level's value and the next level's price
 * from buildBridgeInfoList, tints the buy button by affordability, and on purchase spends diamonds
 * and raises GameManager.Instance.buildBridgeLevel before asking buildManager to load the bridge.
 * Index 0 of the list supplies the name and text, and index n holds level n's value and price.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BuildBridgeSlot : MonoBehaviour {

    private TextData textData;
    public int slotNum;

    private float color;

    public UILabel LabelName, LabelExplanation, LabelValue, LabelPrice;
    public UISprite SpriteOutLine, Btn_Background;
    public int maxLavel = 100;

    void Start () {
        textData = GameManager.Instance.textData;

        // Scale factor that turns 0-255 channel values into Unity's 0-1 colour range.
        color = 1.0f / 255;
        ViewInfo();
    }
	
    public void ViewInfo()
    {
        List<BuildBridgeInfo> getList = GameManager.Instance.buildBridgeInfoList;
        int getLv = GameManager.Instance.buildBridgeLevel;

        LabelName.text = "LV." + getLv + " " + getList[0].name;
        LabelExplanation.text = getList[0].explanation;
        // Below max, the price shown is the next level's, so the list needs entries up to index
        // maxLavel.
        if (getLv < maxLavel)
        {
            LabelValue.text = textData.Texts[17].text + "\n" + textData.Texts[58].text + " " + getList[getLv].value.ToString("n0") + textData.Texts[59].text;
            LabelPrice.text = getList[getLv + 1].price.ToString("n0");
        }
        else
        {
            LabelValue.text = textData.Texts[58].text + " " + getList[getLv].value.ToString("n0") + textData.Texts[59].text;
            LabelPrice.text = "MAX";
        }
    }

    public void BuyChk()
    {
        List<BuildBridgeInfo> getList = GameManager.Instance.buildBridgeInfoList;
        int getLv = GameManager.Instance.buildBridgeLevel;
        if (getLv == maxLavel)
        {
            SpriteOutLine.color = Color.gray;
            Btn_Background.color = Color.gray;
            return;
        }
        else if (GameManager.Instance.gameInfo.dia >= getList[getLv + 1].price)
        {
            // (0, 160, 255) on the 0-255 scale is the tint for an affordable purchase.
            SpriteOutLine.color = new Color(color * 0, color * 160, color * 255);
            Btn_Background.color = new Color(color * 0, color * 160, color * 255);
        }
        else
        {
            SpriteOutLine.color = Color.gray;
            Btn_Background.color = Color.gray;
        }
    }

    public void BuyBtn()
    {
        List<BuildBridgeInfo> getList = GameManager.Instance.buildBridgeInfoList;
        int getLv = GameManager.Instance.buildBridgeLevel;
        if (getLv == maxLavel)
        {
            Debug.Log("★ 최고 레벨임!!");
            return;
        }
        else if (GameManager.Instance.gameInfo.dia < getList[getLv + 1].price)
        {
            Debug.Log("★ 다이가 부족함");
            return;
        }

        // Charges the next level's price before raising the level, matching the affordability
        // check above.
        GameManager.Instance.gameInfo.dia -= getList[getLv + 1].price;
        GameManager.Instance.buildBridgeLevel++;
        ViewInfo();
        GameManager.Instance.buildManager.BuyChk();

        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();

        GameManager.Instance.buildManager.LoadBridge();
    }
}
