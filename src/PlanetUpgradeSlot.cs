/*
 * Drives one upgrade row in a planet upgrade popup. popSlotNum picks the planet in
 * GameManager.Instance.planetInfoList, and slotNum (0–3) picks which of its four percentages and
 * prices the row shows. ViewBtnData writes the name, explanation, percent and price labels, and
 * BuyChkCoru repaints the background every 0.2 s to show whether a purchase is possible. BuyBtn
 * spends ruby, raises the percentage by one and the price by 2%, then redraws this row, the parent
 * popup and the matching planet button. All three read shared GameManager state, so a change made
 * elsewhere shows up here on the next poll or redraw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlanetUpgradeSlot : MonoBehaviour {

    /// <summary>
    /// Cached on the first ViewBtnData call from GameManager.Instance.textData; BuyBtn only reaches
    /// it through ViewBtnData.
    /// </summary>
    TextData textData;

    public UILabel LabelName;
    public UILabel LabelExplanation;
    public UILabel LabelValue;
    public UILabel DiaLabelPrice;

    public GameObject lockObj;

    public UISprite Background;
    /// <summary>
    /// Index into both GameManager.Instance.planetInfoList and planetManager.planetBtnList; BuyBtn
    /// uses the same index for both, so they must line up for the refresh to hit the right planet
    /// button.
    /// </summary>
    public int popSlotNum;
    /// <summary>
    /// Selects the stat: 0 oZone, 1 water, 2 ground, 3 forest. Any other value leaves the labels
    /// untouched and gives BuyBtn a price of 0.
    /// </summary>
    public int slotNum;
    public void ViewBtnData()
    {
        if (textData == null)
        {
            textData = GameManager.Instance.textData;
        }
        PlanetInfo info = GameManager.Instance.planetInfoList[popSlotNum];
        switch (slotNum)
        {
            case 0:
                LabelName.text = textData.Texts[356].text;
                LabelExplanation.text = textData.Texts[357].text;
                // "0" rounds to a whole number, so 42.6 shows as 43%; "n0" below adds group
                // separators with no decimals, e.g. 12345 shows as 12,345 under an English
                // culture.
                LabelValue.text = info.oZonePer.ToString("0") +"%";
                // At exactly 100 the row is maxed and shows MAX instead of a price; BuyBtn refuses
                // the same case with the same test.
                if (info.oZonePer == 100)
                {
                    DiaLabelPrice.text = "MAX";
                }
                else
                {
                    DiaLabelPrice.text = info.oZonePrice.ToString("n0");
                }
                break;
            case 1:
                LabelName.text = textData.Texts[358].text;
                LabelExplanation.text = textData.Texts[359].text;
                LabelValue.text = info.waterPer.ToString("0") + "%";
                if (info.waterPer == 100)
                {
                    DiaLabelPrice.text = "MAX";
                }
                else
                {
                    DiaLabelPrice.text = info.waterPrice.ToString("n0");
                }
                break;
            case 2:
                LabelName.text = textData.Texts[360].text;
                LabelExplanation.text = textData.Texts[361].text;
                LabelValue.text = info.groundPer.ToString("0") + "%";
                if (info.groundPer == 100)
                {
                    DiaLabelPrice.text = "MAX";
                }
                else
                {
                    DiaLabelPrice.text = info.groundPrice.ToString("n0");
                }
                break;
            case 3:
                LabelName.text = textData.Texts[362].text;
                LabelExplanation.text = textData.Texts[363].text;
                LabelValue.text = info.forestPer.ToString("0") + "%";
                if (info.forestPer == 100)
                {
                    DiaLabelPrice.text = "MAX";
                }
                else
                {
                    DiaLabelPrice.text = info.forestPrice.ToString("n0");
                }
                break;
        }
    }
    /// <summary>
    /// Polls forever every 0.2 s until it is stopped or this GameObject is deactivated, and a
    /// caller must start it with StartCoroutine. Each pass picks the stat by slotNum and tints
    /// Background red-pink only when the stat is below 100 and the ruby balance covers its price,
    /// and gray otherwise.
    /// </summary>
    public IEnumerator BuyChkCoru()
    {
        while (true)
        {
            PlanetInfo info = GameManager.Instance.planetInfoList[popSlotNum];
            switch (slotNum)
            {
                case 0:
                    if(info.oZonePer == 100)
                    {
                        Background.color = Color.gray;
                    }
                    else if (GameManager.Instance.gameInfo.ruby >= info.oZonePrice)
                    {
                        Background.color = new Color32(255, 63, 92, 255);
                    }
                    else
                    {
                        Background.color = Color.gray;
                    }
                    break;
                case 1:
                    if (info.waterPer == 100)
                    {
                        Background.color = Color.gray;
                    }
                    else if (GameManager.Instance.gameInfo.ruby >= info.waterPrice)
                    {
                        Background.color = new Color32(255, 63, 92, 255);
                    }
                    else
                    {
                        Background.color = Color.gray;
                    }
                    break;
                case 2:
                    if (info.groundPer == 100)
                    {
                        Background.color = Color.gray;
                    }
                    else if (GameManager.Instance.gameInfo.ruby >= info.groundPrice)
                    {
                        Background.color = new Color32(255, 63, 92, 255);
                    }
                    else
                    {
                        Background.color = Color.gray;
                    }
                    break;
                case 3:
                    if (info.forestPer == 100)
                    {
                        Background.color = Color.gray;
                    }
                    else if (GameManager.Instance.gameInfo.ruby >= info.forestPrice)
                    {
                        Background.color = new Color32(255, 63, 92, 255);
                    }
                    else
                    {
                        Background.color = Color.gray;
                    }
                    break;
            }
            // The 0.2 s wait keeps the tint at most 0.2 s behind ruby changes made anywhere else.
            yield return new WaitForSeconds(0.2f);
        }
    }
    /// <summary>
    /// Order: read the stat's price and percent, refuse when maxed or unaffordable, deduct ruby and
    /// refresh the resource display, then raise the stat, then redraw.
    /// </summary>
    public void BuyBtn()
    {
        PlanetInfo info = GameManager.Instance.planetInfoList[popSlotNum];
        // These stay 0 when slotNum is outside 0–3, so both checks pass and nothing is deducted or
        // raised, but the redraw calls below still run.
        long buyPrice = 0;
        float per = 0f;
        switch (slotNum)
        {
            case 0:
                buyPrice = info.oZonePrice;
                per = info.oZonePer;
                break;
            case 1:
                buyPrice = info.waterPrice;
                per = info.waterPer;
                break;
            case 2:
                buyPrice = info.groundPrice;
                per = info.groundPer;
                break;
            case 3:
                buyPrice = info.forestPrice;
                per = info.forestPer;
                break;
        }

        if(per == 100)
        {
            Debug.Log("진행률 100%임");
            return;
        }
        if (GameManager.Instance.gameInfo.ruby < buyPrice)
        {
            Debug.Log("금액이 부족함");
            return;
        }
        // Ruby is deducted before ViewInfo and RubyTween, so the resource display shows the new
        // balance.
        GameManager.Instance.gameInfo.ruby -= buyPrice;

        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.RubyTween();

        switch (slotNum)
        {
            case 0:
                GameManager.Instance.planetInfoList[popSlotNum].oZonePer++;
                // Integer division by 100 comes first. A price of 1,234 adds 1234/100*2 = 24 and
                // becomes 1,258, while any price under 100 adds 0 and stays fixed. The percentage
                // rises by exactly 1 per purchase.
                GameManager.Instance.planetInfoList[popSlotNum].oZonePrice += info.oZonePrice / 100 * 2;
                break;
            case 1:
                GameManager.Instance.planetInfoList[popSlotNum].waterPer++;
                GameManager.Instance.planetInfoList[popSlotNum].waterPrice += info.waterPrice / 100 * 2;
                break;
            case 2:
                GameManager.Instance.planetInfoList[popSlotNum].groundPer++;
                GameManager.Instance.planetInfoList[popSlotNum].groundPrice += info.groundPrice / 100 * 2;
                break;
            case 3:
                GameManager.Instance.planetInfoList[popSlotNum].forestPer++;
                GameManager.Instance.planetInfoList[popSlotNum].forestPrice += info.forestPrice / 100 * 2;
                break;
        }


        // Replays the scale tween on the value label from its start, so each purchase gets a
        // pulse.
        LabelValue.GetComponent<TweenScale>().ResetToBeginning();
        LabelValue.GetComponent<TweenScale>().enabled = true;

        // The price actually paid, before the increase, is added to both running planet totals.
        GameManager.Instance.planetInfoList[popSlotNum].myPlanetPrice += buyPrice;
        GameManager.Instance.planetInfoList[popSlotNum].systemPlanetPrice += buyPrice;
        ViewBtnData();
        // The component chain requires PlanetUpgradePop three parents above this slot. BtnLockChk,
        // ViewInfo and ViewImg then redraw the popup around the row.
        gameObject.transform.parent.transform.parent.transform.parent.GetComponent<PlanetUpgradePop>().BtnLockChk();
        gameObject.transform.parent.transform.parent.transform.parent.GetComponent<PlanetUpgradePop>().ViewInfo();
        gameObject.transform.parent.transform.parent.transform.parent.GetComponent<PlanetUpgradePop>().ViewImg();
        // The planet button at the same index is redrawn so the main view matches the popup.
        GameManager.Instance.planetManager.planetBtnList[popSlotNum].GetComponent<PlanetBtn>().ViewImg();
        GameManager.Instance.planetManager.planetBtnList[popSlotNum].GetComponent<PlanetBtn>().ViewInfo();
    }

}
