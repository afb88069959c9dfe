/*
 * Runs the cooldown for the random ruby machine and opens and closes its popups. Start registers
 * the manager on GameManager, fills the button labels and starts the countdown. While the
 * countdown runs, the timer is shown and the popup button hidden; when time reaches maxTime, the
 * two swap. The Active and Disable methods toggle the container, action and result panels, and
 * ActiveResultPop hands the won amount to RollingResultPop before showing it.
 */
using System.Collections;
using UnityEngine;

public class RandomRubyMachineManager : MonoBehaviour {
    TextData textData;
    public GameObject randomRubyPopBtn;
    public UILabel randomRubyPopBtnLabelText;
    public UILabel randomRubyPopBtnLabel;

    public GameObject RandomRubyMachinePop;
    public GameObject ActionPop;
    public GameObject ResultPop;

    public GameObject TImerObj;
    public UISprite SpriteValue;
    public UILabel LabelText;
    public UILabel LabelValue;
    public float maxTime = 300f;
    /// <summary>
    /// Elapsed seconds of the current countdown, counted up by one per second and reset to 0 when
    /// it reaches maxTime.
    /// </summary>
    public float time;
    public bool adChk;
    // Use this for initialization
    void Start () {
        GameManager.Instance.randomRubyMachineManager = this;
        textData = GameManager.Instance.textData;
        randomRubyPopBtnLabelText.text = textData.Texts[44].text;
        randomRubyPopBtnLabel.text = textData.Texts[382].text;
        this.TimerAction();
    }

    public void TimerAction()
    {
        // Started by name so the StopCoroutine call inside can end it by the same name.
        StartCoroutine("TimerActionCoru");
    }

    IEnumerator TimerActionCoru()
    {
        // Cleared every time a countdown begins.
        adChk = false;

        if(!TImerObj.activeSelf)
        {
            TImerObj.SetActive(true);
        }

        if (randomRubyPopBtn.activeSelf)
        {
            randomRubyPopBtn.SetActive(false);
        }

        while (true)
        {
            // With maxTime 300 and time 120, this shows 180 followed by Texts[3] and fills the
            // sprite to 1 - 120/300 = 0.6.
            LabelValue.text = (maxTime - time).ToString() + textData.Texts[3].text;
            SpriteValue.fillAmount = 1 - (time / maxTime);
            yield return new WaitForSeconds(1f);
            // Time increases after the wait, so the first value shown counts from wherever time
            // currently stands, not necessarily from the full maxTime.
            time++;
            if (time >= maxTime)
            {
                time = 0;
                if (TImerObj.activeSelf)
                {
                    TImerObj.SetActive(false);
                }
                
                if (!randomRubyPopBtn.activeSelf)
                {
                    randomRubyPopBtn.SetActive(true);
                }
                // After this the coroutine does not resume, so the button stays shown until
                // RollingResultPop.RollBtn calls TimerAction again once the reward is taken.
                StopCoroutine("TimerActionCoru");
            }
        }
        
    }
    
    public void ActiveRandomRubyPop()
    {
        if(!RandomRubyMachinePop.activeSelf)
        {
            RandomRubyMachinePop.SetActive(true);
        }
        if (!ActionPop.activeSelf)
        {
            ActionPop.SetActive(true);
        }
        ActionPop.GetComponent<TweenScale>().ResetToBeginning();
        ActionPop.GetComponent<TweenScale>().enabled = true;
        if (ResultPop.activeSelf)
        {
            ResultPop.SetActive(false);
        }
    }
    public void DisableRandomRubyPop()
    {
        DisableRandomRubyMachinePop();
        DisableeActionPop();
        DisableResultPop();
    }

    public void DisableRandomRubyMachinePop()
    {
        if (RandomRubyMachinePop.activeSelf)
        {
            RandomRubyMachinePop.SetActive(false);
        }
    }

    public void DisableeActionPop()
    {
        if (ActionPop.activeSelf)
        {
            ActionPop.SetActive(false);
        }
    }
    public void ActiveResultPop(long ruby)
    {
        // The amount is set before the panel is activated and its tween replayed.
        ResultPop.GetComponent<RollingResultPop>().ruby = ruby;
        if (!ResultPop.activeSelf)
        {
            ResultPop.SetActive(true);
        }
        ResultPop.GetComponent<TweenScale>().ResetToBeginning();
        ResultPop.GetComponent<TweenScale>().enabled = true;
    }
    public void DisableResultPop()
    {
        if (ResultPop.activeSelf)
        {
            ResultPop.SetActive(false);
        }
    }
}
