/*
 * Runs the same sell popup as the clean water one, but for dirty water. It reads nowDirtyWater and
 * uses its own label keys. OnEnable rolls a level-based price. Update turns the 10% step and the
 * live stock into waterNum and price every frame. SellBtn subtracts those amounts from dirty
 * water, adds the price to dia and refreshes both the resource display and the CreateWaterChk
 * component on PlayManager before it closes.
 */
using UnityEngine;

public class DirtyWaterSellerPop : MonoBehaviour
{
    TextData textData;

    public GameObject PlayManager;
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
    /// The price holds for one opening; srcNum counts 10% steps from 0 to 10; waterNum and price
    /// carry the last frame's result into SellBtn.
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

        LabelTitle.text = textData.Texts[(int)eText.DirtyWaterTitle].text;
        LabelExplanation.text = textData.Texts[(int)eText.DirtyWaterExplanation].text; ;
        LabelInfo.text = textData.Texts[(int)eText.Water_Sell].text;
        LabelPriceText.text = textData.Texts[(int)eText.Water_Sell3].text;

		int level = GameManager.Instance.gameInfo.level;
        // Level 5, for example, gives a base of 1,000 plus Random.Range(100, 1000), which makes
        // 1,100 to 1,999 per unit.
        waterPrice = level * 200;
        waterPrice += Random.Range((waterPrice / 10), waterPrice);

        Debug.Log("현재 더러운 물 시세 " + waterPrice);

        LabelWaterPrcie.text = textData.Texts[(int)eText.DWaterPrice1].text + waterPrice.ToString("n0");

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

        if (srcNum < 10)
        {
            srcNum++;
        }
    }

    void Update()
    {
        LabelWaterVal.text = textData.Texts[(int)eText.DWaterPrice4].text + GameManager.Instance.gameInfo.nowDirtyWater.ToString("n0");
        long water = GameManager.Instance.gameInfo.nowDirtyWater;
        // Truncating cast: a stock of 57 at step 5 is 28.5 and sells 28.
        float sellWater = water * 0.1f * srcNum;
        waterNum = (long)sellWater;
        LabelNowPer.text = (srcNum * 10).ToString() + "%";

        // A full sell takes the exact stock instead of the truncated float result.
        if (srcNum == 10)
        {
            waterNum = water;
        }
        // Price is computed after the srcNum==10 fix-up, so it is based on the water sold.
        price = waterNum * waterPrice;

        if (waterNum > 0)
        {
            LabelSellInfo.text = textData.Texts[(int)eText.DirtyWater6].text + " " + price.ToString("n0") + textData.Texts[(int)eText.DirtyWater7].text;
        }
        else
        {
            LabelSellInfo.text = string.Empty;
        }

        ViewInfo();
    }

    public void SellBtn()
    {
        // The amounts come from the last Update frame and are not checked against the stock again
        // here.
        GameManager.Instance.gameInfo.nowDirtyWater -= waterNum;
        GameManager.Instance.gameInfo.dia += price;
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();


        srcNum = 0;
        waterNum = 0;
        price = 0;
        // PlayManager must hold a CreateWaterChk component, or GetComponent returns null and this
        // call throws before the popup closes.
        PlayManager.GetComponent<CreateWaterChk>().ViewInfo();
        
        DisableSellPop();
    }

    public void DisableSellPop()
    {
        GameManager.Instance.waterSellerManager.DisableWaterSellPop("더러운 물 팝업창을 끔");
    }
}
