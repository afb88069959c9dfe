/*
 * Runs a yes/no event popup. Each time it is enabled, it resets to the question view and picks a
 * random entry from GameManager.Instance.popUpEventList. YesBtn and NoBtn both go through Result,
 * which pays out dia or ruby scaled by the player level and switches to the result view. OKBtn
 * closes the popup and restarts the manager's timer for the next event.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpEventPop : MonoBehaviour
{

    TextData textData;

    public UILabel LabelName;
    public UILabel LabelTitle;
    public UILabel LabelExplanation;
    public UILabel ButtonYesLabel;
    public UILabel ButtonNoLabel;
    public UILabel ResultLabelResult;
    public UILabel ButtonOkLabel;

    public GameObject NewsPop;

    public GameObject BtnObj;
    public GameObject DiaIcon;
    public GameObject RubyIcon;
    public GameObject ResultObj;

    /// <summary>
    /// Index of the event shown since the last OnEnable; Result reads it so the payout matches the
    /// displayed text.
    /// </summary>
    int eventNum = 0;

    void OnEnable()
    {
        NewsPop.GetComponent<TweenScale>().ResetToBeginning();
        NewsPop.GetComponent<TweenScale>().enabled = true;
        BtnObj.SetActive(true);
        ResultObj.SetActive(false);

        DiaIcon.SetActive(false);
        RubyIcon.SetActive(false);
        // If GameManager has no textData yet, the copy cached by an earlier enable is kept.
        if (GameManager.Instance.textData != null)
        {
            textData = GameManager.Instance.textData;
        }
        LabelName.text = textData.Texts[343].text;
        ButtonOkLabel.text = textData.Texts[336].text;

        // The int overload excludes the upper bound, so any index from 0 to Count-1 can come up,
        // repeats included.
        eventNum = Random.Range(0, GameManager.Instance.popUpEventList.Count);
        LabelTitle.text = GameManager.Instance.popUpEventList[eventNum].name;
        LabelExplanation.text = GameManager.Instance.popUpEventList[eventNum].explanation;
        ButtonYesLabel.text = GameManager.Instance.popUpEventList[eventNum].yesStr;
        ButtonNoLabel.text = GameManager.Instance.popUpEventList[eventNum].noStr;
    }
    public void YesBtn()
    {
        // The string passed must match the literal Result tests; NoBtn passes the other literal.
        Result("예");
        BtnObj.SetActive(false);
        ResultObj.SetActive(true);   
    }
    public void NoBtn()
    {
        Result("아니오");
        BtnObj.SetActive(false);
        ResultObj.SetActive(true);
    }

    /// <summary>
    /// "예" adds getDia × level to dia. "아니오" adds getRuby × level to ruby. For example, getDia 5
    /// at level 12 gives +60. Zero shows Texts[344], and negatives keep their own minus sign.
    /// </summary>
    public void Result(string result)
    {
        // An answer that matches neither literal leaves resultText empty and changes no currency.
        string resultText = string.Empty;
        long amount = 0;
        if (result == "예")
        {
            DiaIcon.SetActive(true);
            amount = GameManager.Instance.popUpEventList[eventNum].getDia * GameManager.Instance.gameInfo.level;
            GameManager.Instance.gameInfo.dia += amount;
            GameManager.Instance.resourceChk.ViewInfo();
            GameManager.Instance.resourceChk.DiaTween();

            ResultLabelResult.color = new Color32(59,128,186,255);
            if (amount == 0)
            {
                resultText = textData.Texts[344].text;
            }
            else if (amount < 0)
            {
                resultText = amount.ToString("n0");
            }
            else if (amount > 0)
            {
                resultText = "+"+amount.ToString("n0");
            }
        }
        else if (result == "아니오")
        {
            RubyIcon.SetActive(true);
            amount = GameManager.Instance.popUpEventList[eventNum].getRuby * GameManager.Instance.gameInfo.level;
            GameManager.Instance.gameInfo.ruby += amount;
            GameManager.Instance.resourceChk.ViewInfo();
            GameManager.Instance.resourceChk.RubyTween();

            ResultLabelResult.color = new Color32(255, 67, 95, 255);

            if (amount == 0)
            {
                resultText = textData.Texts[344].text;
            }
            else if (amount < 0)
            {
                resultText = amount.ToString("n0");
            }
            else if (amount > 0)
            {
                resultText = "+" + amount.ToString("n0");
            }
        }

        ResultLabelResult.text = resultText;
    }

    public void OKBtn()
    {
        DIsableObj();
        // Hiding first and then restarting the manager's coroutine by name means the next event
        // comes only after a fresh wait chosen from tutorialViewFlag.
        GameManager.Instance.popUpEventManager.StartCoroutine("EventPopCoru");
    }
    public void DIsableObj()
    {
        this.gameObject.SetActive(false);
    }
}
