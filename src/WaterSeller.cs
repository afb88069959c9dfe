/*
 * Drives a cart that crosses the screen in stages: it stops at one tank and then at another, each
 * time showing a trade button and waiting up to 30 seconds, then drives off and deactivates
 * itself. OnEnable resets position, state, wheels and buttons every time the object is switched
 * on. Update advances a STATE machine by x position, and the two wait coroutines or
 * WaterSellerManager.DisableWaterSellPop move it out of each arrival state. On leaving the screen
 * it asks WaterSellerManager to schedule the next visit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class WaterSeller : MonoBehaviour {

    private TextData textData;
    public List<string> talkList = new List<string>();
    public bool talkFlag = false;
    Animator anim;

    public GameObject CleanWaterBtn;
    public UILabel CleanWaterBtnLabel;
    public GameObject DirtyWaterBtn;
    public UILabel DirtyWaterBtnLabel;
    public GameObject TalkBox;
    public UILabel talkLabel;

    public List<GameObject> WheelList = new List<GameObject>();

    /// <summary>
    /// Values run in order: the moving states translate the cart and test an x threshold, and the
    /// arrival states show a button and wait.
    /// </summary>
    public enum STATE
    {
        깨끗한물탱크로이동, 깨끗한물탱크에도착, 더러운물탱크로이동, 더러운물탱크에도착, 화면바깥으로이동,
    }
    public STATE state = STATE.깨끗한물탱크로이동;

	// Use this for initialization
    void OnEnable()
    {
        if (textData == null)
        {
            textData = GameManager.Instance.textData;
        }
        // The object is re-enabled for every visit, so talkFlag keeps the five lines at Texts 318
        // to 322 from being appended again each time.
        if (talkFlag == false)
        {
            for (int i = 0; i < 5; ++i)
            {
                talkList.Add(textData.Texts[318 + i].text);
            }
        }
        talkFlag = true;

        if (TalkBox.activeSelf)
        {
            TalkBox.SetActive(false);
        }

        // The object keeps its last position and state when deactivated, so each visit restarts
        // from the same left-hand point and the first state.
        gameObject.transform.localPosition = new Vector3(-590, -356, 0);
        state = STATE.깨끗한물탱크로이동;
        for (int i = 0; i < WheelList.Count; ++i)
        {
            // ResetToBeginning before enabling restarts each wheel spin from its starting pose.
            WheelList[i].GetComponent<TweenRotation>().ResetToBeginning();
            WheelList[i].GetComponent<TweenRotation>().enabled = true;
        }

        CleanWaterBtnLabel.text = textData.Texts[303].text;
        DirtyWaterBtnLabel.text = textData.Texts[303].text;

        if (CleanWaterBtn.activeSelf)
        {
            CleanWaterBtn.SetActive(false);
        }
        if (DirtyWaterBtn.activeSelf)
        {
            DirtyWaterBtn.SetActive(false);
        }

        if (anim == null)
        {
            anim = GetComponent<Animator>();
        }
        anim.Play("WaterSeller");
    }

    // Update is called once per frame
	public void Update () {
        float posX = 0;
        switch (state)
        {
            case STATE.깨끗한물탱크로이동:
                // Translate moves along the object's own axes while the arrival test reads
                // localPosition, so how fast x rises depends on the parent's scale; this first leg
                // runs from x = -590 until x passes -267.5.
                gameObject.transform.Translate(Vector3.right * Time.deltaTime * 0.1f);
                CarriaWheelOn();
                posX = gameObject.transform.localPosition.x;
                if (posX > -267.5f)
                {
                    state = STATE.깨끗한물탱크에도착;
                }
                break;
            case STATE.깨끗한물탱크에도착:
                // The button's active flag works as a run-once guard, so the pause and the
                // coroutine start happen once per arrival rather than every frame.
                if (!(CleanWaterBtn.activeSelf))
                {
                    CleanWaterBtn.SetActive(true);
                    CleanWaterBtn.GetComponent<TweenScale>().ResetToBeginning();
                    CleanWaterBtn.GetComponent<TweenScale>().enabled = true;

                    // Speed 0 freezes the Animator while the cart waits; the moving states set it
                    // back to 1.
                    if (!anim.speed.Equals(0.0f))
                    {
                        anim.speed = 0.0f;
                    }
                    CarriaWheelOff();
                    // Started by name so that the StopCoroutine call in the next moving state can
                    // cancel it by the same name.
                    StartCoroutine("WaitCleanWater");
                }
                break;
            case STATE.더러운물탱크로이동:
                gameObject.transform.Translate(Vector3.right * Time.deltaTime * 0.1f);
                if (CleanWaterBtn.activeSelf)
                {
                    CleanWaterBtn.SetActive(false);
                }
                if(!anim.speed.Equals(1.0f))
                {
                    anim.speed = 1.0f;
                }
                CarriaWheelOn();
                posX = gameObject.transform.localPosition.x;
                if (posX > 260f)
                {
                    state = STATE.더러운물탱크에도착;
                }
                // Runs every frame of this leg and cancels a pending wait when the state was
                // changed by DisableWaterSellPop before the timer fired.
                StopCoroutine("WaitCleanWater");
                break;
            case STATE.더러운물탱크에도착:
                if (!(DirtyWaterBtn.activeSelf))
                {
                    DirtyWaterBtn.SetActive(true);
                    DirtyWaterBtn.GetComponent<TweenScale>().ResetToBeginning();
                    DirtyWaterBtn.GetComponent<TweenScale>().enabled = true;

                    if (!anim.speed.Equals(0.0f))
                    {
                        anim.speed = 0.0f;
                    }
                    CarriaWheelOff();
                    StartCoroutine("WaitDirtyWater");
                    // Hides the talk line that was shown when the cart left the first tank.
                    if (TalkBox.activeSelf)
                    {
                        TalkBox.SetActive(false);
                    }
                }
                break;
            case STATE.화면바깥으로이동:
                gameObject.transform.Translate(Vector3.right * Time.deltaTime * 0.1f);
                if (DirtyWaterBtn.activeSelf)
                {
                    DirtyWaterBtn.SetActive(false);
                }
                if (!anim.speed.Equals(1.0f))
                {
                    anim.speed = 1.0f;
                }
                CarriaWheelOn();
                posX = gameObject.transform.localPosition.x;
                // Past x = 500 the visit ends: the manager schedules the next one, and
                // deactivating lets the next activation run the OnEnable reset.
                if (posX > 500f)
                {
                    GameManager.Instance.waterSellerManager.ActionWaterSeller();
                    gameObject.SetActive(false);
                }
                StopCoroutine("WaitDirtyWater");
                break;
        }
	}

    /// <summary>
    /// After 30 seconds the cart moves on only if the clean-water popup is closed; if it is open
    /// the state stays put and DisableWaterSellPop moves it later. Random.Range with ints excludes
    /// the max, so the index runs from 0 to talkList.Count - 1.
    /// </summary>
    IEnumerator WaitCleanWater()
    {
        yield return new WaitForSeconds(30f);
        Debug.Log("거래를 안했음");
        if(!(GameManager.Instance.waterSellerManager.CleanWaterSellerPop.activeSelf))
        {
            state = STATE.더러운물탱크로이동;

            TalkBox.SetActive(true);
            TalkBox.GetComponent<TweenScale>().ResetToBeginning();
            TalkBox.GetComponent<TweenScale>().enabled = true;

            int talkRandom = UnityEngine.Random.Range(0, talkList.Count);
            talkLabel.text = talkList[talkRandom];
        }
    }

    /// <summary>
    /// Same 30-second rule for the second tank, but leaving here sends the cart off screen with no
    /// talk line.
    /// </summary>
    IEnumerator WaitDirtyWater()
    {
        yield return new WaitForSeconds(30f);
        Debug.Log("거래를 안했음");
        if (!(GameManager.Instance.waterSellerManager.DirtyWaterSellerPop.activeSelf))
        {
            state = STATE.화면바깥으로이동;
        }
    }

    /// <summary>
    /// The first wheel's tween stands for all wheels, so the per-frame calls during a move return
    /// at once after the first; WheelList must hold at least one wheel.
    /// </summary>
    public void CarriaWheelOn()
    {
        if (WheelList[0].GetComponent<TweenRotation>().enabled == true)
        {
            return;
        }
        else
        {
            for (int i = 0; i < WheelList.Count; ++i)
            {
                WheelList[i].GetComponent<TweenRotation>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Mirrors CarriaWheelOn, again judging all wheels by the first.
    /// </summary>
    public void CarriaWheelOff()
    {
        if (WheelList[0].GetComponent<TweenRotation>().enabled == false)
        {
            return;
        }
        else
        {
            for (int i = 0; i < WheelList.Count; ++i)
            {
                WheelList[i].GetComponent<TweenRotation>().enabled = false;
            }
        }
    }

    public void ActiveCleanWaterPop()
    {
        GameManager.Instance.waterSellerManager.ActiveCleanPop();
    }
}
