/*
 * Shows the sale-finished message and, on OK, saves the game through GameManager before closing
 * every planet popup.
 */
using UnityEngine;

public class PlanetSellCompletePop : MonoBehaviour
{
    private TextData textData;

    public UILabel LabelTitle;
    public UILabel LabelPrice;



    private void OnEnable()
    {
        textData = GameManager.Instance.textData;

        LabelTitle.text = textData.Texts[369].text;
        LabelPrice.text = textData.Texts[336].text;
    }



    public void OkBtn()
    {
        //복구 프로젝트를 마치고 난 후의 데이터 세이브
        GameManager.Instance.GameSave();

        GameManager.Instance.planetManager.DisablePop();
    }
}
