/*
 * Drives the bank popup. It fills its labels from the shared text table, shows the deposit and
 * capital figures, and runs three timers. A five-minute cycle adds deposit interest to the
 * accumulated total and charges capital interest from the player's diamonds. A slower random timer
 * moves both rates while the popup is closed, and a one-second bar timer closes the sub-popups
 * once the bar is empty. All balances and rates live on GameManager.Instance.buildBank, so the
 * View methods only redraw what the Cal methods and timers have changed, and registering on
 * GameManager.Instance.buildBankPop in Start lets other code reach this instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BuildBankPop : MonoBehaviour {

    /// <summary>
    /// Cached from GameManager in Start; every method that reads label text from it relies on Start
    /// having run first.
    /// </summary>
    private TextData textData;

    public UIProgressBar Progress_Bar;
    /// <summary>
    /// Read only by the progress bar; nothing in this class changes bankTime or tradeTime.
    /// </summary>
    public float bankTime;
    public float tradeTime;

    public GameObject BankPop, BankFirstPop, DefaultBank_GiveDia_Pop, DefaultBank_GetDia_Pop, DefaultBank_GetCapitalDia_Pop, DefaultBank_GiveCapitalDia_Pop;

    public GameObject BankInfo, LabelBankCapitalEff;

    public UILabel LabelTitle, LabelExplanation, LabelExplanation2, LabelInDiaInfoText, LabelInDiaInfoValue, LabelInterestInfoText, LabelInterestInfoValue, LabelMoreDiaText, LabelMoreDiaValue, LabelInterestPerText, LabelInterestPerValue;
    public UILabel ButtonGiveDia_Label, ButtonGetDia_Label;
    public UILabel capital_LabelInDiaInfoText, capital_LabelInDiaInfoValue, capital_LabelInterestInfoText, capital_LabelInterestInfoValue, capital_LabelInterestPerText, capital_LabelInterestPerValue;
    public UILabel capital_ButtonGiveDia_Label, capital_ButtonGetDia_Label;

    /// <summary>
    /// Cover over the capital section, kept up until buildBank.capitalUpgradeFlag is set.
    /// </summary>
    public GameObject CapitalLock;
    public UILabel CapitalLock_LabelTitle, CapitalLock_LabelExplanation, ButtonGiveDia_Price;


    void Start () {
        BankInfo.SetActive(false);

        CloseLabelBankCapitalEff();

        GameManager.Instance.buildBankPop = this;
        textData = GameManager.Instance.textData;

        LabelTitle.text = textData.Texts[76].text;
        LabelExplanation.text = textData.Texts[77].text;
        LabelExplanation2.text = textData.Texts[78].text + "\n" + textData.Texts[79].text;
        LabelInDiaInfoText.text = textData.Texts[80].text;
        LabelInterestInfoText.text = textData.Texts[81].text;
        LabelMoreDiaText.text = textData.Texts[82].text;
        LabelInterestPerText.text = textData.Texts[83].text;
        ButtonGiveDia_Label.text = textData.Texts[84].text;
        ButtonGetDia_Label.text = textData.Texts[85].text;
        capital_LabelInDiaInfoText.text = textData.Texts[88].text;
        capital_LabelInterestInfoText.text = textData.Texts[89].text;
        capital_LabelInterestPerText.text = textData.Texts[90].text;
        capital_ButtonGiveDia_Label.text = textData.Texts[91].text;
        capital_ButtonGetDia_Label.text = textData.Texts[92].text;
        CapitalLock_LabelTitle.text = textData.Texts[86].text;
        CapitalLock_LabelExplanation.text = textData.Texts[87].text;
        // Matches the 100000 diamonds that UpgradeBtn charges, so the two values must change
        // together.
        ButtonGiveDia_Price.text = "100,000";

        // Draws both rate panels and drops the lock if the upgrade was already bought, before any
        // timer starts.
        ViewBankInfo();
        ViewCapitalInfo();
        DisableLock();

        // Both coroutines are started by name so they can be stopped by the same string; stopping
        // first keeps a second copy of the bank timer from running beside one already started by
        // name on this component.
        StartCoroutine("ChangeBankInterestCoru");
        StopCoroutine("BankInfoChangeCoru");
        StartCoroutine("BankInfoChangeCoru");
    }
	
    void OnEnable()
    {
        // Unity stops a GameObject's coroutines when it is deactivated, so the bar timer is
        // started again on each activation.
        StartCoroutine("ActionProgressBar");
    }

    /// <summary>
    /// Polls once a second, e.g. bankTime 30 with tradeTime 120 shows 0.75 and leaves the
    /// sub-popups open.
    /// </summary>
    IEnumerator ActionProgressBar()
    {
        while (true)
        {
            // Empties as bankTime rises toward tradeTime. Once the value reaches exactly 0, the
            // sub-popups are closed on the next tick.
            Progress_Bar.value = 1 - (bankTime/tradeTime);
            yield return new WaitForSeconds(1);

            if (Progress_Bar.value == 0)
            {
                DisablePop();
            }
        }
    }

    /// <summary>
    /// Runs the five-minute bank cycle for as long as this component lives, and ends at once if no
    /// bank exists, leaving BankInfo hidden. The elapsed count is kept in buildBank.bankInfoTime
    /// rather than in a local, so it carries on from where it stood.
    /// </summary>
    public IEnumerator BankInfoChangeCoru()
    {
        Debug.Log("은행 정보 코루틴");

        if(GameManager.Instance.buildBank.existFlag == false)
        {
            yield break;
        }

        if(BankInfo.activeSelf == false)
        {
            BankInfo.SetActive(true);
        }

        // Cycle length in seconds; the label shows the seconds left, e.g. 300 minus an elapsed 120
        // reads 180.
        float waitTime = 300;

        UILabel InfoLabelTimer = BankInfo.transform.Find("LabelBankInfoTiemr").GetComponent<UILabel>();
        InfoLabelTimer.text = textData.Texts[73].text + (waitTime - GameManager.Instance.buildBank.bankInfoTime).ToString("n0") + textData.Texts[3].text;

        BuildBank getBuildBank = GameManager.Instance.buildBank;
        // The long division runs before the multiplication, so the charge counts whole hundreds
        // only: capitalDia 250 at 20% gives 2 * 20 = 40, and any amount under 100 gives 0.
        long currentCapitalInterestDia = getBuildBank.capitalDia / 100 * getBuildBank.capitalPer;

        ViewInterest_Capital();

        while (true)
        {
            yield return new WaitForSeconds(1);

            // Counts up only while this coroutine runs.
            GameManager.Instance.buildBank.bankInfoTime += 1;

            InfoLabelTimer.text = textData.Texts[73].text + (waitTime - GameManager.Instance.buildBank.bankInfoTime).ToString("n0") + textData.Texts[3].text;

            // Exact match, so the payout runs only on the tick where the counter reaches 300; the
            // counter then resets to start the next cycle.
            if (waitTime - GameManager.Instance.buildBank.bankInfoTime == 0)
            {
                ViewInterest_Capital();

                GameManager.Instance.buildBank.bankInfoTime = 0;

                currentCapitalInterestDia = getBuildBank.capitalDia / 100 * getBuildBank.capitalPer;
                if (currentCapitalInterestDia > 0)
                {
                    // Capital interest is a cost, so it is subtracted from the player's diamonds
                    // and the resource display is refreshed.
                    GameManager.Instance.gameInfo.dia -= currentCapitalInterestDia;
                    GameManager.Instance.resourceChk.ViewInfo();
                    if(LabelBankCapitalEff.activeSelf == false)
                    {
                        LabelBankCapitalEff.SetActive(true);
                    }
                    LabelBankCapitalEff.GetComponent<UILabel>().text = textData.Texts[89].text + " " + currentCapitalInterestDia.ToString("n0") + " " + textData.Texts[93].text + "\n" + textData.Texts[94].text;
                    // Rewinding the colour tween makes the notice replay on every charge, even if
                    // the label is still showing.
                    LabelBankCapitalEff.GetComponent<TweenColor>().ResetToBeginning();
                    LabelBankCapitalEff.GetComponent<TweenColor>().enabled = true;
                    

                }

                // Deposit interest is credited after the capital charge, using whatever interest
                // rate is current at that moment.
                CalBankInfo();
                CalCapitalInfo();              

            }
        }    
    }

    public void CloseLabelBankCapitalEff()
    {
        LabelBankCapitalEff.SetActive(false);
    }

    /// <summary>
    /// Every 200 to 240 seconds, moves both rates by a random whole step. If the popup is open when
    /// the timer fires, that change is skipped rather than postponed, so the shown figures never
    /// shift while the player is looking at them.
    /// </summary>
    public IEnumerator ChangeBankInterestCoru()
    {
        while (true)
        {
            float timer = Random.Range(200f, 240f);

            yield return new WaitForSeconds(timer);


            if (BankPop.activeSelf == false)
            {
                // The integer Random.Range excludes its top, so the step is -2 to +2 and the rate
                // is held within -5..5; e.g. 4 + 2 = 6 is clamped to 5.
                int step = Random.Range(-2, 3);
                GameManager.Instance.buildBank.interestPer += step;
                if(GameManager.Instance.buildBank.interestPer < -5)
                {
                    GameManager.Instance.buildBank.interestPer = -5;
                }
                if (GameManager.Instance.buildBank.interestPer > 5)
                {
                    GameManager.Instance.buildBank.interestPer = 5;
                }

                // The capital step is -4 to +4 and the rate is held within 15..40; e.g. 38 + 4 =
                // 42 becomes 40.
                step = Random.Range(-4, 5);
                GameManager.Instance.buildBank.capitalPer += step;
                if (GameManager.Instance.buildBank.capitalPer < 15)
                {
                    GameManager.Instance.buildBank.capitalPer = 15;
                }
                if (GameManager.Instance.buildBank.capitalPer > 40)
                {
                    GameManager.Instance.buildBank.capitalPer = 40;
                }
               
                ViewInterest_Capital();
                ViewBankInfo();
                ViewCapitalInfo();
            }
        }
    }

    /// <summary>
    /// Opens the popup on its first page; FirstPopActive also hides every other sub-popup.
    /// </summary>
    public void AcitiveBankPop()
    {
        if(BankPop.activeSelf == false)
        {
            BankPop.SetActive(true);           
        }
        DisablePop();
        FirstPopActive();
    }

    public void DisableBankPop()
    {
        if (BankPop.activeSelf == true)
        {
            BankPop.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the summary text inside BankInfo. The capital line is added only when the capital
    /// charge is non-zero, so with capitalDia under 100 only the interest line shows.
    /// </summary>
    public void ViewInterest_Capital()
    {
        UILabel InfoLabelTimer = BankInfo.transform.Find("LabelBankInfoTiemr").GetComponent<UILabel>();
        UILabel InfoLabelValue = BankInfo.transform.Find("LabelBankInfoValue").GetComponent<UILabel>();

        BuildBank getBuildBank = GameManager.Instance.buildBank;
        long plusInterestDia = getBuildBank.InDia / 100 * getBuildBank.interestPer;
        long plusCapitalDia = getBuildBank.capitalDia / 100 * getBuildBank.capitalPer;

        LabelInterestInfoValue.text = plusInterestDia.ToString("n0");
        if (plusCapitalDia == 0)
        {
            InfoLabelValue.text = textData.Texts[74].text + plusInterestDia.ToString("n0");
        }
        else
        {
            InfoLabelValue.text = textData.Texts[74].text + plusInterestDia.ToString("n0") + "\n" + textData.Texts[75].text + plusCapitalDia.ToString("n0");
        }
    }

    /// <summary>
    /// Credits one cycle of deposit interest to moreDia. With a negative rate the total shrinks,
    /// e.g. InDia 1,550 at -3% gives 15 * -3 = -45.
    /// </summary>
    public void CalBankInfo()
    {
        BuildBank getBuildBank = GameManager.Instance.buildBank;

        // 지금 보여지는 이율로 이자율 계산하기
        long plusInterestDia = getBuildBank.InDia / 100 * getBuildBank.interestPer;

        GameManager.Instance.buildBank.moreDia += plusInterestDia;

        ViewBankInfo();
    }

    public void ViewBankInfo()
    {
        BuildBank getBuildBank = GameManager.Instance.buildBank;
        // NGUI colour tags: red for negative, black for zero, green with an explicit plus for
        // positive; negative values already print their own minus.
        if (getBuildBank.interestPer < 0)
        {
            LabelInterestPerValue.text = "[cc0033]" + getBuildBank.interestPer + "%[-]";
        }
        else if (getBuildBank.interestPer == 0)
        {
            LabelInterestPerValue.text = "[000000]" + getBuildBank.interestPer + "%[-]";
        }
        else if (getBuildBank.interestPer > 0)
        {
            LabelInterestPerValue.text = "[006600]+" + getBuildBank.interestPer + "%[-]";
        }

        LabelInDiaInfoValue.text = getBuildBank.InDia.ToString("n0");

        long plusInterestDia = getBuildBank.InDia / 100 * getBuildBank.interestPer;
        LabelInterestInfoValue.text = plusInterestDia.ToString("n0");

        LabelMoreDiaValue.text = GameManager.Instance.buildBank.moreDia.ToString("n0");
    }


    public void CalCapitalInfo()
    {
        BuildBank getBuildBank = GameManager.Instance.buildBank;

        // 지금 보여지는 이율로 이자율 계산하기
        long plusInterestDia = getBuildBank.capitalDia / 100 * getBuildBank.capitalPer;
    }

    /// <summary>
    /// Same layout as ViewBankInfo, applied to the capital side with capitalPer and capitalDia.
    /// </summary>
    public void ViewCapitalInfo()
    {
        BuildBank getBuildBank = GameManager.Instance.buildBank;
        if (getBuildBank.capitalPer < 0)
        {
            capital_LabelInterestPerValue.text = "[cc0033]" + getBuildBank.capitalPer + "%[-]";
        }
        else if (getBuildBank.capitalPer == 0)
        {
            capital_LabelInterestPerValue.text = "[000000]" + getBuildBank.capitalPer + "%[-]";
        }
        else if (getBuildBank.capitalPer > 0)
        {
            capital_LabelInterestPerValue.text = "[006600]+" + getBuildBank.capitalPer + "%[-]";
        }

        capital_LabelInDiaInfoValue.text = getBuildBank.capitalDia.ToString("n0");

        long plusInterestDia = getBuildBank.capitalDia / 100 * getBuildBank.capitalPer;
        capital_LabelInterestInfoValue.text = plusInterestDia.ToString("n0");

        CalCapitalInfo();
    }
    
    /// <summary>
    /// Hides every sub-popup, the first page included; each *PopActive method calls it first, so
    /// exactly one page is visible afterwards.
    /// </summary>
    public void DisablePop()
    {
        BankFirstPop.SetActive(false);
        DefaultBank_GiveDia_Pop.SetActive(false);
        DefaultBank_GetDia_Pop.SetActive(false);
        DefaultBank_GetCapitalDia_Pop.SetActive(false);
        DefaultBank_GiveCapitalDia_Pop.SetActive(false);
    }

    public void FirstPopActive()
    {
        DisablePop();
        BankFirstPop.SetActive(true);
    }

    public void GiveDiaPopActive()
    {
        DisablePop();
        DefaultBank_GiveDia_Pop.SetActive(true);            
    }

    public void GetDiaPopActive()
    {
        DisablePop();
        DefaultBank_GetDia_Pop.SetActive(true); 
    }

    public void GetCapitalPopActive()
    {
        DisablePop();
        DefaultBank_GetCapitalDia_Pop.SetActive(true);
    }

    public void GiveCapitalPopActive()
    {
        DisablePop();
        DefaultBank_GiveCapitalDia_Pop.SetActive(true);
    }

    /// <summary>
    /// Buys the capital section for 100000 diamonds; with too few diamonds it returns without any
    /// message or change.
    /// </summary>
    public void UpgradeBtn()
    {
        if(GameManager.Instance.gameInfo.dia < 100000)
        {
            return;
        }

        GameManager.Instance.gameInfo.dia -= 100000;
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();

        // Stored on buildBank, which DisableLock also reads from Start, so the lock stays hidden
        // whenever this popup is set up again with the flag already true.
        GameManager.Instance.buildBank.capitalUpgradeFlag = true;

        DisableLock();
    }

    /// <summary>
    /// Hides the capital lock only once the unlock is paid. Otherwise it leaves the lock in place.
    /// </summary>
    public void DisableLock()
    {
        if (GameManager.Instance.buildBank.capitalUpgradeFlag == false)
        {
            return;
        }
        if (CapitalLock.activeSelf == true)
        {
            CapitalLock.SetActive(false);
        }
    }

}
