/*
 * Popup for one space-center slot, capped at level 20 rather than 100, that shows level, output
 * and upgrade price, adjusts the assigned workers and buys levels with diamonds. The caller sets
 * slotNum, buildNum and buildLevel and calls ViewInfo; that sets textData, which the one-second
 * DiaChkCoru loop waits for before tinting the button background. Worker changes keep the slot's
 * needHuman and the global nowHuman in step. Every successful worker change or level-up ends by
 * calling CreateAirCar on the BuildSpaceAction attached to the object at index 6 of the slot's
 * objList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpaceSkillUpPop : MonoBehaviour
{
    TextData textData;

    public UILabel LabelTitle;
    public UILabel LabelExplanation;
    public UILabel LabelExplanation2;
    public UILabel LabelneedHuman;
    public UILabel LabelInfo;
    public UILabel LabelStat;
    public UILabel ButtonSkillUp_Label;

    public UISprite Background;

    public int slotNum;  //buildGameSlot의 인덱스
    public int buildNum; //빌딩번호
    public int buildLevel;  //빌딩의 레벨

    void OnEnable()
    {
        // Stopping by name first means re-enabling never leaves two loops running side by side.
        StopCoroutine("DiaChkCoru");
        StartCoroutine("DiaChkCoru");
    }

    public void ViewInfo()
    {
        textData = GameManager.Instance.textData;
        // Indexed by level: entry 0 holds the name, entry buildLevel the current stats and entry
        // buildLevel + 1 the next price, so indices up to 20 must exist here.
        List<BuildInfo> buildInfo = GameManager.Instance.buildDic[buildNum];

        LabelTitle.text = "LV." + buildLevel + " " + buildInfo[0].name;

        LabelExplanation.text = textData.Texts[173].text; 
        LabelExplanation2.text = textData.Texts[174].text + "\n" + textData.Texts[175].text;

        float needHuman = GameManager.Instance.buildSlotDataList[slotNum].needHuman;
        // Percentage of the level's worker limit in use; 2 of 8 workers gives 25, printed as
        // "25%".
        float per = (needHuman / buildInfo[buildLevel].maxHuman) * 100;
        LabelneedHuman.text = textData.Texts[143].text + " " + needHuman.ToString() + " / " + buildInfo[buildLevel].maxHuman.ToString() + " " + textData.Texts[142].text + "     |     " + per.ToString("0") + "%";

        LabelInfo.text = textData.Texts[134].text;

        // Equals value × needHuman / maxHuman; value 400 with 2 of 8 workers gives 100.
        float nowValue = ((buildInfo[buildLevel].value / 100f) * ((needHuman / buildInfo[buildLevel].maxHuman) * 100f));
        LabelStat.text = textData.Texts[176].text + " +" + buildInfo[buildLevel].value.ToString("n0") + "\n\n" + textData.Texts[177].text + nowValue.ToString("n0");

        // The limit here is 20, matching the checks in SkillUpBtn and DiaChk, so MAX appears from
        // level 20 on.
        if(buildLevel < 20)
        {
            ButtonSkillUp_Label.text = buildInfo[buildLevel + 1].price.ToString("n0");
        }
        else
        {
            ButtonSkillUp_Label.text = "MAX";
        }
    }

    public void MinusBtn()
    {
        textData = GameManager.Instance.textData;

        float needHuman = GameManager.Instance.buildSlotDataList[slotNum].needHuman;
        // Returning at zero keeps both counters non-negative and also skips the CreateAirCar call
        // at the end.
        if (needHuman == 0) return; //더 약해질수없음

        // The slot and global counts fall together so nowHuman keeps matching the assigned total.
        GameManager.Instance.buildSlotDataList[slotNum].needHuman--;
        GameManager.Instance.gameInfo.nowHuman--;
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.HumanTween();

        ViewInfo();

        LabelneedHuman.GetComponent<TweenScale>().ResetToBeginning();
        LabelneedHuman.GetComponent<TweenScale>().enabled = true;

        //에어카 생산
        GameManager.Instance.buildManager.buildGameSlotList[slotNum].GetComponent<BuildGameSlot>().objList[6].GetComponent<BuildSpaceAction>().CreateAirCar();
    }

    public void PlusBtn()
    {
        // When no spare workers remain, the resource bar is only refreshed and pulsed, and no
        // CreateAirCar call is made.
        if (GameManager.Instance.gameInfo.nowHuman >= GameManager.Instance.gameInfo.maxHuman)
        {
            GameManager.Instance.resourceChk.ViewInfo();
            GameManager.Instance.resourceChk.HumanTween();
            return; //노동자 부족
        }

        textData = GameManager.Instance.textData;
        List<BuildInfo> buildInfo = GameManager.Instance.buildDic[buildNum];

        float needHuman = GameManager.Instance.buildSlotDataList[slotNum].needHuman;
        // The current level's entry limits this slot's workers; at the limit the method returns
        // before anything changes.
        if (needHuman >= buildInfo[buildLevel].maxHuman) return; //더 강해질수없음

        // Slot and global counts rise together, and CreateAirCar runs only after a change has
        // actually been made.
        GameManager.Instance.buildSlotDataList[slotNum].needHuman++;
        GameManager.Instance.gameInfo.nowHuman++;
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.HumanTween();

        ViewInfo();

        LabelneedHuman.GetComponent<TweenScale>().ResetToBeginning();
        LabelneedHuman.GetComponent<TweenScale>().enabled = true;

        //에어카 생산
        GameManager.Instance.buildManager.buildGameSlotList[slotNum].GetComponent<BuildGameSlot>().objList[6].GetComponent<BuildSpaceAction>().CreateAirCar();

    }

    public void SkillUpBtn()
    {
        textData = GameManager.Instance.textData;
        List<BuildInfo> buildInfo = GameManager.Instance.buildDic[buildNum];

        // Both guards run before any state changes, so at level 20 or with too few diamonds
        // nothing is spent.
        if (buildInfo[buildLevel].level >= 20) return; //우주센터 최고레벨 20

        if (GameManager.Instance.gameInfo.dia < buildInfo[buildLevel + 1].price)
        {
            Debug.Log("스킬업 가격 " + buildInfo[buildLevel + 1].price);
            return;
        }

        //다이아 감소
        GameManager.Instance.gameInfo.dia -= buildInfo[buildLevel + 1].price;
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.DiaTween();

        //빌드 Lv.업
        GameManager.Instance.buildSlotDataList[slotNum].level++;
        // Re-read from the slot data so the redraw below uses the new level and the next level's
        // price.
        buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
        GameManager.Instance.buildManager.buildGameSlotList[slotNum].GetComponent<BuildGameSlot>().LevelBuild();

        //텍스트 갱신
        LabelStat.GetComponent<TweenScale>().ResetToBeginning();
        LabelStat.GetComponent<TweenScale>().enabled = true;

        // Building objects are reloaded before the CreateAirCar call below reaches into the slot's
        // objList.
        GameManager.Instance.buildManager.BuildGameObjLoad();

        ViewInfo();
        DiaChk();

        //에어카 생산
        GameManager.Instance.buildManager.buildGameSlotList[slotNum].GetComponent<BuildGameSlot>().objList[6].GetComponent<BuildSpaceAction>().CreateAirCar();
    }


    public IEnumerator DiaChkCoru()
    {    
        while (true)
        {
            if (textData != null)
            {
                // Skipped while textData is null, which lasts until ViewInfo or a handler has run.
                DiaChk();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    public void DiaChk()
    {
        textData = GameManager.Instance.textData;
        List<BuildInfo> buildInfo = GameManager.Instance.buildDic[buildNum];

        // At level 20 the background is grayed and the next-level price lookup is skipped.
        if (buildInfo[buildLevel].level >= 20)
        {
            Background.color = Color.gray;
            return;
        }

        if (GameManager.Instance.gameInfo.dia < buildInfo[buildLevel + 1].price)
        {
            Background.color = Color.gray;
            Debug.Log("스킬업 가격 " + buildInfo[buildLevel + 1].price);
        }
        else
        {
            float colorUnit = 1f / 255f;
            // Channels 0, 152 and 255 on the 0-255 scale become about 0, 0.596 and 1, the blue for
            // an affordable upgrade.
            Background.color = new Color(colorUnit * 0f, colorUnit * 152f, colorUnit * 255f);
        }
    }

    public void ClosePop()
    {
        // Deactivating stops the check coroutine until OnEnable starts a new one.
        gameObject.SetActive(false);
    }
}
