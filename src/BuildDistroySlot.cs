/*
 * Shop row that starts demolition. Its texts are fixed entries from the text table, and its button
 * closes the main popup and asks buildManager to show the destroy icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildDistroySlot : MonoBehaviour {

    private TextData textData;
    public int slotNum;

    private float color;

    public UILabel LabelName, LabelExplanation, LabelValue, LabelPrice;
    public UISprite SpriteOutLine, Btn_Background;
    public int maxLavel = 100;

    void Start () {
        textData = GameManager.Instance.textData;

        color = 1.0f / 255;
        ViewInfo();
    }
	
    public void ViewInfo()
    {
        LabelName.text = textData.Texts[189].text;
        LabelExplanation.text = textData.Texts[190].text;
        LabelValue.text = textData.Texts[195].text + "\n" + textData.Texts[196].text;
        LabelPrice.text = textData.Texts[191].text;
    }

    public void DistroyBtn()
    {
        // Demolition is offered only if at least one slot has a building above level 0; otherwise
        // the button does nothing.
        bool anyBuilt = false;
        for (int i = 0; i < GameManager.Instance.buildSlotDataList.Count; i++)
        {
            if (GameManager.Instance.buildSlotDataList[i].level > 0)
            {
                anyBuilt = true;
                break;
            }
        }
        if (anyBuilt == false)
            return;

        GameManager.Instance.mainPopAction.CloseMainPop();
        GameManager.Instance.mainPopAction.activeNum = -1;
        GameManager.Instance.buildManager.DIstroyBuildIconView();
    }    
}
