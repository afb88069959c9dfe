/*
 * Runs a popup that sells part of the player's clean water for dia, at a price rolled each time it
 * opens. OnEnable clears the selection, fills the fixed labels and rolls waterPrice from the
 * player's level. Update then recalculates waterNum and price every frame from the live stock and
 * the 0 to 10 step that PlusBtn and MinusBtn move. SellBtn applies the amounts from the last frame
 * to gameInfo, refreshes the shared resource display and closes the popup through
 * waterSellerManager.
 */
using UnityEngine;

public class CleanWaterSellerPop : MonoBehaviour
{
    TextData textData;

    public UILabel LabelTitle;
    public UILabel LabelExplanation;
    public UILabel LabelWaterVal;
    public UILabel LabelWaterPrcie;
    public UILabel LabelSrcNum;
    public UILabel LabelNowPer;
    public UILabel LabelInfo;
    public UILabel LabelSellInfo;
    public UILabel LabelPriceText;

    /// <summary>
    /// waterPrice stays fixed for one opening; srcNum is the selected step from 0 to 10, each step
    /// being 10% of the stock; waterNum and price are the amounts SellBtn will apply.
    /// </summary>
    int waterPrice;
    long srcNum;
    long waterNum;
    long price;

    void OnEnable()
    {
        srcNum = 0;
        waterNum = 0;
        price = 0;

        if (textData == null)
        {
            textData = GameManager.Instance.textData;
        }

        LabelTitle.text = textData.Texts[(int)eText.CleanWaterTitle].text;
        LabelExplanation.text = textData.Texts[(int)eText.CleanWaterExplanation].text; ;
        LabelInfo.text = textData.Texts[(int)eText.Water_Sell].text;
        LabelPriceText.text = textData.Texts[(int)eText.Water_Sell3].text;
		
		int level = GameManager.Instance.gameInfo.level;
        // Base price is 200 per level; the int overload of Random.Range excludes its upper bound,
        // so level 3 gives 600 plus 60..599, a price from 660 to 1,199.
        waterPrice = level * 200;
        waterPrice += Random.Range((waterPrice / 10), waterPrice);

        Debug.Log("현재 깨끗한 물 시세 " + waterPrice);

        LabelWaterPrcie.text = textData.Texts[(int)eText.WaterPrice1].text + waterPrice.ToString("n0");

        ViewInfo();
    }

    public void ViewInfo()
    {
        LabelSrcNum.text = waterNum.ToString("n0");
    }

    public void MinusBtn()
    {
        Debug.Log("srcNum " + srcNum);

        if (srcNum > 0)
        {
            srcNum--;
        }
    }

    public void PlusBtn()
    {
        Debug.Log("srcNum " + srcNum);

        // Ten steps of 10% make 100%, so the step never goes above the whole stock.
        if (srcNum < 10)
        {
            srcNum++;
        }
    }

    void Update()
    {
        LabelWaterVal.text = textData.Texts[(int)eText.Water_Sell2].text + GameManager.Instance.gameInfo.nowWater.ToString("n0");
        long water = GameManager.Instance.gameInfo.nowWater;
        // Float math followed by a cast truncates: a stock of 1,234 at step 3 gives 370.2, so 370
        // units are sold.
        float sellWater = water * 0.1f * srcNum;
        waterNum = (long)sellWater;
        LabelNowPer.text = (srcNum * 10).ToString() + "%";

        // At 100% the exact stock is used, so truncation can never leave a unit unsold.
        if (srcNum == 10)
        {
            waterNum = water;
        }
        // Price is computed after the srcNum==10 fix-up, so it is based on the water sold.
        price = waterNum * waterPrice;

        // Nothing is selected when the step is 0 or the stock is under 10 units at low steps, and
        // then the sell line is blanked.
        if (waterNum > 0)
        {
            LabelSellInfo.text = textData.Texts[(int)eText.Water_Sell4].text + " " + price.ToString("n0") + textData.Texts[(int)eText.Water_Sell5].text;
        }
        else
        {
            LabelSellInfo.text = string.Empty;
        }

        ViewInfo();
    }

    public void SellBtn()
    {
        // Uses the waterNum and price computed by the last Update, without checking the stock
        // again.
        GameManager.Instance.gameInfo.nowWater -= waterNum;
        GameManager.Instance.gameInfo.dia += price;
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();
        GameManager.Instance.resourceChk.WaterTween();


        // Clears the selection so a later sell on this instance applies nothing until Update runs
        // again.
        srcNum = 0;
        waterNum = 0;
        price = 0;

        DisableSellPop();
    }

    public void DisableSellPop()
    {
        GameManager.Instance.waterSellerManager.DisableWaterSellPop("깨끗한 물 팝업창을 끔");
    }
}
