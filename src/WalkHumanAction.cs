/*
 * Drives one worker slot: after a 3 second delay on enable, two named coroutines run side by side.
 * One periodically drinks one unit of the shared water stock by chance, and shows a "no water"
 * state and polls when the stock is empty. The other periodically rolls for a strike, which greys
 * out the worker and turns off its collider until endStrike is called. ExpChk adds player and
 * worker experience and handles the worker's level-up. strikeFlag is the state both loops and the
 * skill-up button read. slotNum indexes GameManager's per-worker lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WalkHumanAction : MonoBehaviour
{
    private TextData textData;

    public Animator anim;
    
    public GameObject EatWater;
    public GameObject NoWater;

    /// <summary>
    /// Set only by StrikeChkCoru and endStrike. While true, the water loop keeps the collider off,
    /// shows no drinking effect and skips the empty-stock polling.
    /// </summary>
    public bool strikeFlag;
    public GameObject StrikeObj;
    public GameObject SpriteStrikeWait;
    public GameObject SpriteStrike;

    public UILabel strikeLabel;

    public GameObject SkillUpBtn;
    public UILabel SkillUpBtn_LabelName;

    public GameObject SkillUPEff;
    
    /// <summary>
    /// Assigned by WalkHumanManager in hierarchy order. It indexes walkHumanInfoList and upSetList,
    /// so it must stay within both lists.
    /// </summary>
    public int slotNum;
    
    public UILabel levelLabel;
    
    public GameObject LevelUpEff;
    public GameObject LabelLevelUpEff;

    //--------------------------
    void Start()
    {
        textData = GameManager.Instance.textData;
        
        strikeLabel.text = textData.Texts[22].text; //22 파업중
        SkillUpBtn_LabelName.text = textData.Texts[32].text; //32 승급
        
        LevelInfo();
        EatWater.SetActive(false);
        NoWater.SetActive(false);
        StrikeObj.SetActive(false);
        SpriteStrikeWait.SetActive(false);
        SpriteStrike.SetActive(false);
        SkillUpBtn.SetActive(false);
    }
    public void OnEnable()
    {
        // Started by name so OnDisable can stop it and the later coroutines by name.
        StartCoroutine("WaitOnEnableCoru");
    }
    public IEnumerator WaitOnEnableCoru()
    {
        yield return new WaitForSeconds(3f);
        
        // Both loops start only after the delay; a worker disabled within 3 seconds starts none.
        StartCoroutine("NeedWaterChkCoru");
        StartCoroutine("StrikeChkCoru");    
    }
    public void OnDisable()
    {
        // Coroutines started by string can only be stopped by the same string, which is why all
        // three are started by name.
        StopCoroutine("WaitOnEnableCoru");
        StopCoroutine("NeedWaterChkCoru");
        StopCoroutine("StrikeChkCoru");
    }
    
    public void LevelInfo()
    {
        // Shown as "LV." plus the stored level, for example "LV.3"; refreshed again after each
        // level-up.
        levelLabel.text = "LV."+GameManager.Instance.walkHumanInfoList[slotNum].level;
    }


    /// <summary>
    /// Call once per completed worker action. It grants player exp of level × 0.1, but never less
    /// than 1. Level 5 gives 0.5, raised to 1. Level 25 gives 2.5, truncated to 2 by the long cast.
    /// </summary>
    public void ExpChk()
    {
        //exp
        float exp = GameManager.Instance.walkHumanInfoList[slotNum].level * .1f;
        if(exp<1f) exp = 1f;
        GameManager.Instance.gameInfo.nowExp += (long)exp;
        GameManager.Instance.exp.ExpBarChk();
        
        //walkHuman
        GameManager.Instance.walkHumanInfoList[slotNum].nowExp += 50;
        // Each call adds 50 worker exp. On reaching maxExp, any surplus is dropped because nowExp
        // resets to 0.
        if(GameManager.Instance.walkHumanInfoList[slotNum].nowExp >= GameManager.Instance.walkHumanInfoList[slotNum].maxExp)
        {
            GameManager.Instance.walkHumanInfoList[slotNum].level++;
            GameManager.Instance.walkHumanInfoList[slotNum].nowExp=0;
            // maxExp grows by three hundredths of itself per level; 200 becomes 206.
            GameManager.Instance.walkHumanInfoList[slotNum].maxExp=GameManager.Instance.walkHumanInfoList[slotNum].maxExp + (GameManager.Instance.walkHumanInfoList[slotNum].maxExp/100)*3;
            
            levelLabel.GetComponent<TweenScale>().ResetToBeginning();
            levelLabel.GetComponent<TweenScale>().enabled = true;
            
            // The effect objects are activated on first use and then their tweens are replayed
            // from the start, so repeated level-ups restart the animation.
            if(!LevelUpEff.activeSelf)
            {
                LevelUpEff.SetActive(true);
            }
            LevelUpEff.GetComponent<TweenScale>().ResetToBeginning();
            LevelUpEff.GetComponent<TweenScale>().enabled = true;
            LevelUpEff.GetComponent<TweenColor>().ResetToBeginning();
            LevelUpEff.GetComponent<TweenColor>().enabled = true;
                
            if(!LabelLevelUpEff.activeSelf)
            {
                LabelLevelUpEff.SetActive(true);
            }
            LabelLevelUpEff.GetComponent<TweenPosition>().ResetToBeginning();
            LabelLevelUpEff.GetComponent<TweenPosition>().enabled = true;
            LabelLevelUpEff.GetComponent<TweenScale>().ResetToBeginning();
            LabelLevelUpEff.GetComponent<TweenScale>().enabled = true;                
            LabelLevelUpEff.GetComponent<TweenColor>().ResetToBeginning();
            LabelLevelUpEff.GetComponent<TweenColor>().enabled = true;
            
            //walkHuman Skill
            GameManager.Instance.walkHumanInfoList[slotNum].minValue += GameManager.Instance.walkHumanSkillUPPop.upSetList[slotNum];
            GameManager.Instance.walkHumanInfoList[slotNum].maxValue += GameManager.Instance.walkHumanSkillUPPop.upSetList[slotNum];
            
            if(GameManager.Instance.walkHumanSkillUPPop.WalkSkillUPPop.activeSelf==true)
            {
                GameManager.Instance.walkHumanSkillUPPop.ViewInfo();
            }
            
            LevelInfo();
        }


    }

    private IEnumerator NeedWaterChkCoru()
    {
        while(true)
        {
            // At the top of each pass the collider is synced with strikeFlag, so a strike that
            // started during the previous wait takes effect here.
            if(strikeFlag)
            {
                if(gameObject.GetComponent<Collider>().enabled)
                {
                    gameObject.GetComponent<Collider>().enabled = false;
                }
            }
            else
            {
                if(!gameObject.GetComponent<Collider>().enabled)
                {
                    gameObject.GetComponent<Collider>().enabled = true;
                }
            }



            // The wait in seconds comes from production table 1 at its current level. The drink
            // chance is read after the wait, so a level change during the wait affects the chance
            // but not the wait.
            List<ProductionInfo> list = GameManager.Instance.productionDic[1];
            int level = GameManager.Instance.productionLevelList[1];
            float timer = list[level].value;

            yield return new WaitForSeconds(timer);
            
            list = GameManager.Instance.productionDic[2];
            level = GameManager.Instance.productionLevelList[2];

            
            float tempPer = Random.Range(0f,100f);
            // The table value is a percentage: with a value of 30, about 30 of every 100 passes
            // try to drink.
            if(tempPer <= list[level].value)
            {
                if(GameManager.Instance.gameInfo.nowWater > 0)
                {
                    Debug.Log("물을 마심 : tempPer "+tempPer+"    list[level].value "+list[level].value);

                    // One unit is drunk even while striking; only the visual effect and collider
                    // change are skipped then.
                    GameManager.Instance.gameInfo.nowWater--;
                    GameManager.Instance.resourceChk.ViewInfo();
                    GameManager.Instance.resourceChk.WaterTween();
                    
                    if(strikeFlag == false)
                    {
                        if(EatWater.activeSelf==false)
                        {
                            EatWater.SetActive(true);
                        }
                        EatWater.GetComponent<TweenPosition>().ResetToBeginning();
                        EatWater.GetComponent<TweenPosition>().enabled = true;
                        
                        // Includes inactive children, so every TweenColor under the effect is
                        // replayed, even ones on hidden objects.
                        Transform[] arrtransform = EatWater.GetComponentsInChildren<Transform>(true);
                        for (int i = 0; i < arrtransform.Length; i++)
                        {
                            if(arrtransform[i].GetComponent<TweenColor>() != null)
                            {
                                arrtransform[i].GetComponent<TweenColor>().ResetToBeginning();
                                arrtransform[i].GetComponent<TweenColor>().enabled = true;
                            }
                            
                        }
                        
                        if(NoWater.activeSelf==true)
                        {
                            NoWater.SetActive(false);
                        }
                        
                        if(!gameObject.GetComponent<Collider>().enabled)
                        {
                            gameObject.GetComponent<Collider>().enabled = true;
                        }

                    }

                }
                else
                {
                    Debug.Log("마실 물이 없음");
                    
                    
                    // If the stock is empty during a strike, nothing happens and the outer loop
                    // simply waits for its next pass.
                    if(strikeFlag == false)
                    {
                        // With no water, this inner loop polls every second; it returns to the outer
                        // loop only when a strike starts.
                        while(true)
                        {
                            if(strikeFlag) break;
                            if(GameManager.Instance.gameInfo.nowWater > 0)
                            {
                                Debug.Log("물을 마심 : tempPer "+tempPer+"    list[level].value "+list[level].value);

                                GameManager.Instance.gameInfo.nowWater--;
                                GameManager.Instance.resourceChk.ViewInfo();
                                GameManager.Instance.resourceChk.WaterTween();
                                if(NoWater.activeSelf==true)
                                {
                                    NoWater.SetActive(false);
                                }
                                if(EatWater.activeSelf==false)
                                {
                                    EatWater.SetActive(true);
                                }
                                
                                
                                EatWater.GetComponent<TweenPosition>().ResetToBeginning();
                                EatWater.GetComponent<TweenPosition>().enabled = true;
                                
                                Transform[] arrtransform = EatWater.GetComponentsInChildren<Transform>(true);
                                for (int i = 0; i < arrtransform.Length; i++)
                                {
                                    if(arrtransform[i].GetComponent<TweenColor>() != null)
                                    {
                                        arrtransform[i].GetComponent<TweenColor>().ResetToBeginning();
                                        arrtransform[i].GetComponent<TweenColor>().enabled = true;
                                    }
                                    
                                }
                                
            
                                // Restarting by name ends this running instance, and with it the
                                // polling loop, and begins a fresh timed pass.
                                StopCoroutine("NeedWaterChkCoru");
                                StartCoroutine("NeedWaterChkCoru");
                            }
                            else
                            {
                                // Each second without water shows the empty marker, replays its
                                // sound if effects are on, and turns the collider off.
                                if(NoWater.activeSelf==false)
                                {
                                    NoWater.SetActive(true);
                                }
                                if(GameManager.Instance.gameInfo.soundEffFlag)
                                {    
                                    NoWater.GetComponent<AudioSource>().Play();
                                }
                                
                                if(gameObject.GetComponent<Collider>().enabled)
                                {
                                    gameObject.GetComponent<Collider>().enabled = false;
                                }
                            }
                            
                            yield return new WaitForSeconds(1f);
                        }
                        
                        

                    }
                    

                }
                
            }

        }
    }

    /// <summary>
    /// After 90 to 120 seconds it either starts a strike or checks again; endStrike starts it again
    /// after a strike.
    /// </summary>
    public IEnumerator StrikeChkCoru()
    {
        float strikeTimer = Random.Range(90f, 120f);//파업 찾기
        yield return new WaitForSeconds(strikeTimer);
        
        // If a strike is already running when the delay ends, this coroutine ends without
        // scheduling another check.
        if(strikeFlag==false)
        {
            List<ProductionInfo> list = GameManager.Instance.productionDic[3];
            int level = GameManager.Instance.productionLevelList[3];

            
            float tempPer = Random.Range(0f,100f);
            // Production table 3 gives the strike chance in percent at its current level; a miss
            // restarts this coroutine with a fresh 90 to 120 second delay.
            if(tempPer <= list[level].value)
            {
                if(EatWater.activeSelf)
                {
                    EatWater.SetActive(false);
                }
                NoWater.SetActive(false);
                
                strikeFlag = true;
                // Started by name so endStrike can stop it during its 10 second warning phase.
                StartCoroutine("StrikeCoru");
                
                
                // The skill-up button is hidden only while the worker view is zoomed in, since
                // that is the only time it is shown.
                if(GameManager.Instance.mainPopAction.Btn6_Obj.GetComponent<WalkHumanSkillUp>().zoomFlag)
                {
                    DIsableSkillUpBtn();
                }
            }
            else
            {
                strikeFlag = false;
                if(!gameObject.GetComponent<Collider>().enabled)
                {
                    gameObject.GetComponent<Collider>().enabled = true;
                }
                StartCoroutine("StrikeChkCoru");
            }
            
        }


    }

    
    /// <summary>
    /// Shows the warning sprite for 10 seconds, then the strike sprite, and turns off the collider
    /// at that point.
    /// </summary>
    public IEnumerator StrikeCoru()
    {
        StrikeObj.SetActive(true);
        SpriteStrikeWait.SetActive(true);
        
        yield return new WaitForSeconds(10f);
        
        SpriteStrikeWait.SetActive(false);
        SpriteStrike.SetActive(true);
        
        if(gameObject.GetComponent<Collider>().enabled)
        {
            gameObject.GetComponent<Collider>().enabled = false;
        }
    }
    /// <summary>
    /// Ends a strike: it hides all strike visuals, turns the collider back on and clears the flag.
    /// It stops StrikeCoru so a strike still in its warning phase never reaches the strike sprite,
    /// then starts a new strike check.
    /// </summary>
    public void endStrike()
    {
        Debug.Log("파업을 끔");
        StrikeObj.SetActive(false);
        SpriteStrikeWait.SetActive(false);
        SpriteStrike.SetActive(false);
        
        if(!gameObject.GetComponent<Collider>().enabled)
        {
            gameObject.GetComponent<Collider>().enabled = true;
        }
        
        strikeFlag = false;
        
        StopCoroutine("StrikeCoru");
        StartCoroutine("StrikeChkCoru");//파업 찾기
        
        // If the worker view is zoomed in, the skill-up button that was hidden when the strike
        // started comes back.
        if(GameManager.Instance.mainPopAction.Btn6_Obj.GetComponent<WalkHumanSkillUp>().zoomFlag)
        {
            Debug.Log("파업이 끝난후 일꾼이 줌인 되었는지 체크했음");
            ActiveSkillUpBtn();
        }
    }
    
    //--------------------------
    //skillUP    
    public void ActiveSkillUpBtn()
    {
        // While striking, the button stays hidden. endStrike shows it again later if the view is
        // zoomed.
        if(strikeFlag) return;
        
        SkillUpBtn.SetActive(true);
    }
    
    public void ClickSkillUpBtn()
    {
        // The popup is told which slot it is for before it opens, so its upgrade applies to this
        // worker.
        GameManager.Instance.walkHumanSkillUPPop.walkHumanNum = this.slotNum;
        GameManager.Instance.walkHumanSkillUPPop.SkillUpBtnClick();
        
        SkillUpBtn.SetActive(false);
    }
    public void DIsableSkillUpBtn()
    {
        SkillUpBtn.SetActive(false);
    }
    
    //--------------------------
    public void ActiveIdleAnim()
    {
        anim.Play("HumanIdle");
    }
    public void ActiveWalkAnim()
    {
        anim.Play("HumanWalk");
    }

    //--------------------------
    public void ActiveSkillUpEff()
    {
        // Activates the effect on first use and replays its scale and color tweens from the start
        // on every call.
        if(!SkillUPEff.activeSelf)
        {
            SkillUPEff.SetActive(true);
        }
        SkillUPEff.GetComponent<TweenScale>().ResetToBeginning();
        SkillUPEff.GetComponent<TweenScale>().enabled = true;
        SkillUPEff.GetComponent<TweenColor>().ResetToBeginning();
        SkillUPEff.GetComponent<TweenColor>().enabled = true;
    }
    
}
