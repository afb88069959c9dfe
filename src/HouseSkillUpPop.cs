/*
 * Popup that shows one housing slot's level, stats and next upgrade price, and spends diamonds to
 * raise that level. The caller fills slotNum, buildNum and buildLevel and then calls ViewInfo,
 * which also sets textData so the once-a-second DiaChkCoru loop can start tinting the button
 * background. SkillUpBtn changes shared state held by GameManager (diamonds, slot level, worker
 * cap, water cost) and then redraws through ViewInfo and DiaChk.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HouseSkillUpPop : MonoBehaviour
{
    TextData textData;

    public UILabel LabelTitle;
    public UILabel LabelExplanation;
    public UILabel LabelExplanation2;
    public UILabel LabelneedWater;
    public UILabel LabelInfo;
    public UILabel LabelStat;
    public UILabel ButtonSkillUp_Label;

    public UISprite Background;

    public int slotNum;  //buildGameSlot의 인덱스
    public int buildNum; //빌딩번호
    public int buildLevel;  //빌딩의 레벨

    void OnEnable()
    {
        // Stopping by name first keeps a re-enabled popup from running two check loops at once.
        StopCoroutine("DiaChkCoru");
        StartCoroutine("DiaChkCoru");
    }

    public void ViewInfo()
    {
        textData = GameManager.Instance.textData;
        // The list is indexed by level: entry 0 gives the name, entry buildLevel the current value
        // and entry buildLevel + 1 the next price, so it must reach index 100.
        List<BuildInfo> buildInfo = GameManager.Instance.buildDic[buildNum];

        LabelTitle.text = "LV." + buildLevel + " " + buildInfo[0].name;

        LabelExplanation.text = textData.Texts[129].text + "\n" + textData.Texts[130].text; 
        LabelExplanation2.text = textData.Texts[131].text + "\n" + textData.Texts[132].text;

        LabelneedWater.text = textData.Texts[133].text + (GameManager.Instance.gameInfo.buildNeedWater).ToString("n0");

        LabelInfo.text = textData.Texts[134].text;

        LabelStat.text = textData.Texts[135].text + buildLevel.ToString("n0") + "\n\n" + textData.Texts[136].text + buildInfo[buildLevel].value.ToString("n0");

        if(buildLevel < 100)
        {
            ButtonSkillUp_Label.text = buildInfo[buildLevel + 1].price.ToString("n0");
        }
        else
        {
            ButtonSkillUp_Label.text = "MAX";
        }
    }

    public void SkillUpBtn()
    {
        textData = GameManager.Instance.textData;
        List<BuildInfo> buildInfo = GameManager.Instance.buildDic[buildNum];

        // Both guards run before anything changes, so a maxed building or too few diamonds leaves
        // every value untouched.
        if(buildInfo[buildLevel].level >= 100) return;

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
        // The local copy is re-read from the slot data so ViewInfo and DiaChk below use the new
        // level; for example, level 5 becomes 6 and the button then shows entry 7's price.
        buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
        GameManager.Instance.buildManager.buildGameSlotList[slotNum].GetComponent<BuildGameSlot>().LevelBuild();

        // Each house level adds one to the global worker cap that the other popups' PlusBtn
        // checks, and one to the water cost ViewInfo prints.
        GameManager.Instance.gameInfo.maxHuman++; 
        GameManager.Instance.resourceChk.ViewInfo();
        GameManager.Instance.resourceChk.HumanTween();

        GameManager.Instance.gameInfo.buildNeedWater++;

        //텍스트 갱신
        LabelStat.GetComponent<TweenScale>().ResetToBeginning();
        LabelStat.GetComponent<TweenScale>().enabled = true;

        GameManager.Instance.buildManager.BuildGameObjLoad();

        ViewInfo();
        DiaChk();
    }


    public IEnumerator DiaChkCoru()
    {    
        while (true)
        {
            // textData stays null until ViewInfo or a button handler has run, so the loop idles
            // until the popup has been filled.
            if (textData != null)
            {
                DiaChk();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    public void DiaChk()
    {
        textData = GameManager.Instance.textData;
        List<BuildInfo> buildInfo = GameManager.Instance.buildDic[buildNum];

        if (buildInfo[buildLevel].level >= 100)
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
            // Channels 0, 152 and 255 on the 0-255 scale become about 0, 0.596 and 1, the blue
            // used when the upgrade is affordable.
            Background.color = new Color(colorUnit * 0f, colorUnit * 152f, colorUnit * 255f);
        }
    }

    public void ClosePop()
    {
        gameObject.SetActive(false);
    }
}
