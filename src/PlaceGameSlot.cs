/*
 * Map slot for one place that shows whether it has been bought. A level above 0 shows the flag
 * with a white ground; otherwise the flag is hidden, the ground is darkened and a second text line
 * is added. BuyChk runs at Start and again from the buy popup after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaceGameSlot : MonoBehaviour
{
    TextData textData;

    public int slotNum;
    public UILabel LabelName;
    public UISprite SpriteGround;
    public GameObject flag;

    // Start is called before the first frame update
    void Start()
    {
        BuyChk();
    }

    public void BuyChk()
    {
        if (textData == null)
        {
            textData = GameManager.Instance.textData;
        }

        if (GameManager.Instance.placeBuyList[slotNum].level > 0)
        {
            if (flag.activeSelf == false)
            {
                flag.SetActive(true);
            }

            SpriteGround.color = new Color32(255, 255, 255, 255);
            LabelName.text = (slotNum + 1) + " " + textData.Texts[15].text;
        }

        else
        {
            if (flag.activeSelf == true)
            {
                flag.SetActive(false);
            }

            SpriteGround.color = new Color32(50, 50, 50, 255);
            // [ffffff] and [-] are NGUI label color tags that draw the second line in white.
            LabelName.text = (slotNum + 1) + " " + textData.Texts[15].text + "\n[ffffff]" + textData.Texts[52].text + "[-]";
        }
    }

    public void BuyBtn()
    {
        GameManager.Instance.placeManager.ActivePop(slotNum);
    }
}
