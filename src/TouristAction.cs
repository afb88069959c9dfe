/*
 * Moves one visitor around the planet in a loop and pays out diamonds. OnEnable refills the
 * visitor's diamonds from research 1 when its saved entry is 0, then PosHuman picks a target and
 * MoveHuman tweens there with iTween. WaterEatChk then rolls whether the visitor drinks water, and
 * endHuman or WaitHuman schedule the next PosHuman two seconds later. LeavePlanet breaks this loop
 * at any step, walks the visitor back to the start point and, in LeavePlanetEnd, may pay out all
 * its remaining diamonds before zeroing them and turning the object off. The diamond count lives
 * in GameManager.Instance.touristList[slotNum], which ResearchTravelManager also reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// TouristAction
/// 
/// 연구팝업_관광지_방문자 행동 클래스
/// </summary>
public class TouristAction : MonoBehaviour
{
    Vector3 startPos, endPos;   //---> 시작 좌표, 종료 좌표

    public GameObject GetDia;   //---> 획득 다이아
    public UILabel Label;

    public GameObject EatWater; //---> 워터 먹는 연출

    public GameObject NoWater;  //---> 워터 부족 연출

	public GameObject FireEff; 

    public int slotNum;         //---> 슬롯 번호

    float posX_1, posX_2;       //---> 정렬할 좌표 저장값

    /// <summary>
    /// Copied in OnEnable. Payouts change the GameManager entry, not this field.
    /// </summary>
    public int dia;             //---> 방문자가 가지고 있는 다이아 값
    /// <summary>
    /// True when no building has a level above 0 and the visitor only wanders to a random point.
    /// WaterEatChk then picks a new target instead of rolling for water.
    /// </summary>
    public bool existBuildFlag; //---> 방문자가 건물을 공략여부 체크
    /// <summary>
    /// Reused for every iTween call. It is cleared first each time because Hashtable.Add throws on
    /// a key that is already present.
    /// </summary>
    Hashtable ht = new Hashtable();
    void OnEnable()
    {
        GetDia.SetActive(false);
		FireEff.SetActive (false);
        EatWater.SetActive(false);
        NoWater.SetActive(false);

        startPos = new Vector3(-244f, -203f, 0f);

		if (GameManager.Instance.touristList [slotNum].dia == 0) 
        {
			//안 알려준 더미 데이터에서 알려준 더미 데이터로 변경시 Dia가 0이 넘어오므로 0일 경우 값 재 설정
			List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[1];
			int level = GameManager.Instance.researchTravelLevelList[1];
			GameManager.Instance.touristList [slotNum].dia = (int)nowInfoList[level].value;
        }

		// The count used for payouts, after any refill above.
		dia = GameManager.Instance.touristList [slotNum].dia;

        PosHuman();
    }

    public void PosHuman()
    {
        startPos = gameObject.transform.localPosition;

        List<int> tempList = new List<int>();

        for (int i = 0; i < GameManager.Instance.buildSlotDataList.Count; i++)
        {
            // Only slots with a level above 0 count as built.
            if (GameManager.Instance.buildSlotDataList[i].level != 0) tempList.Add(i);
        }

        if (tempList.Count > 0)
        {
            // The target is a random built slot, moved up to 20 units sideways and 5 down. A slot
            // at (100, 50) gives x between 80 and 120 and y of 45.
            int randomNumber = Random.Range(0, tempList.Count);
            Vector3 pos = GameManager.Instance.buildManager.buildGameSlotList[tempList[randomNumber]].transform.localPosition;
            pos.x += Random.Range(-20f, 20f);
            pos.y -= 5f;
            endPos = pos;

            existBuildFlag = false;
        }
        else
        {
            // With nothing built, the target is anywhere from x -300 to 299 and y -100 to 349,
            // because the int Random.Range excludes its upper bound.
            int x = Random.Range(-300, 300);
            int y = Random.Range(-100, 350);
            endPos = new Vector3(x, y, 0f);
			existBuildFlag = true;
        }

        MoveHuman();
    }

    public void MoveHuman()
    {
		if (!FireEff.activeSelf)
			FireEff.SetActive (true);
		ht.Clear ();

        List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[2];
        int level = GameManager.Instance.researchTravelLevelList[2];
        // Travel time shrinks as the speed research rises. With entry 30's value 4 and the current
        // value 2, time is (4 + 1 - 2) * 6 = 18 seconds. Entry 30 must exist.
        float time = (nowInfoList[30].value + 1) - nowInfoList[level].value;
        time *= 6f;

		ht.Add("time", time);
		ht.Add("name","test");
		ht.Add("easeType",iTween.EaseType.linear);
		ht.Add("islocal", true);
		ht.Add("movetopath",false);
		// The path rises 20 units, crosses, then drops 20 units onto the target.
		ht.Add("path",new Vector3[] {startPos, startPos + new Vector3(0f, 20f, 0f) ,endPos + new Vector3(0f, 20f, 0f) , endPos });
		ht.Add("oncompletetarget", gameObject);
		// When the tween ends, iTween calls WaterEatChk on this object by name.
		ht.Add ("oncomplete","WaterEatChk");
		iTween.MoveTo (gameObject, ht);
    }

    /// <summary>
    /// 먹을 것인지 확인
    /// </summary>
    public void WaterEatChk()
    {
		if (FireEff.activeSelf)
			FireEff.SetActive (false);

        //---> 건물 앞으로 이동불가일 경우 이동 루틴을 재귀적으로 반복
        if (existBuildFlag)
        {
            PosHuman();
            return;
        }

        List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[3];
        int level = GameManager.Instance.researchTravelLevelList[3];
        // The range is 1..100 inclusive; the visitor drinks only when the roll exceeds the stay
        // value, so a value of 100 means it never drinks and 0 that it always does.
        int randomNumber = Random.Range(1, 101);

        if (randomNumber > nowInfoList[level].value)
        {
            //---> 워터가 0 이상일경우
            if (GameManager.Instance.gameInfo.nowWater > 0)
            {
                //---> 경험치 증가
                int exp = GameManager.Instance.gameInfo.level / 2;
                // Experience is half the player level rounded down, but at least 1: level 1 gives
                // 1, level 7 gives 3.
                if (exp == 0) exp = 1;
                GameManager.Instance.gameInfo.nowExp += exp;
                GameManager.Instance.exp.ExpBarChk();

                //---> 워터 감소 및 UI "번쩍" 연출
                GameManager.Instance.gameInfo.nowWater--;
                GameManager.Instance.resourceChk.ViewInfo();
                GameManager.Instance.resourceChk.WaterTween();

                //---> 워터 먹는 이펙트 출력
                if (!EatWater.activeSelf) EatWater.SetActive(true);
                // Each tween is reset before being enabled, so the effect replays on every drink.
                EatWater.GetComponent<TweenPosition>().ResetToBeginning();
                EatWater.GetComponent<TweenPosition>().enabled = true;

                EatWater.GetComponent<TweenColor>().ResetToBeginning();
                EatWater.GetComponent<TweenColor>().enabled = true;

                EatWater.transform.Find("LabelEff").GetComponent<TweenColor>().ResetToBeginning();
                EatWater.transform.Find("LabelEff").GetComponent<TweenColor>().enabled = true;

                // A drink leads to a diamond drop two seconds later.
                Invoke("endHuman", 2f);
            }
            //---> 워터가 부족으로 못먹는 경우
            else
            {
                //---> 워터 부족 출력
                NoWater.SetActive(true);

                // Without water there is no drop. The visitor only waits two seconds before moving
                // on, and WaitHuman hides NoWater again.
                Invoke("WaitHuman", 2f);
            }
        }
        else
        {
            // When the visitor does not drink, the drop still comes.
            Invoke("endHuman", 2f);
        }
    }

    /// <summary>
    /// 다이아 수급 먹었을 경우 호출되는 함수
    /// </summary>
    public void endHuman()
    {
        // Drops are whole multiples of one hundredth of the remaining diamonds. With 250,
        // diaIncrease is 2 and the int Range gives 1 to 3, so 2, 4 or 6 leave the visitor. Below
        // 100 diamonds nothing drops and no effect shows.
        int diaIncrease = GameManager.Instance.touristList[slotNum].dia / 100;
        int dropDia = diaIncrease * Random.Range(1, 4);
        GameManager.Instance.touristList[slotNum].dia -= dropDia;

        if(dropDia > 0)
        {
            GameManager.Instance.gameInfo.dia += dropDia;
            GameManager.Instance.resourceChk.ViewInfo();
            GameManager.Instance.resourceChk.DiaTween();

            Label.text = "+" + dropDia.ToString("n0");
            
            if (!GetDia.activeSelf) GetDia.SetActive(true);

            GetDia.transform.Find("Sprite").gameObject.SetActive(true);
            GetDia.transform.Find("Sprite (1)").gameObject.SetActive(true);
            GetDia.transform.Find("Label").gameObject.SetActive(true);
            GetDia.GetComponent<TweenPosition>().ResetToBeginning();
            GetDia.GetComponent<TweenPosition>().enabled = true;

            GetDia.transform.Find("Sprite").GetComponent<TweenColor>().ResetToBeginning();
            GetDia.transform.Find("Sprite").GetComponent<TweenColor>().enabled = true;

            GetDia.transform.Find("Sprite (1)").GetComponent<TweenColor>().ResetToBeginning();
            GetDia.transform.Find("Sprite (1)").GetComponent<TweenColor>().enabled = true;

            GetDia.transform.Find("Label").GetComponent<TweenColor>().ResetToBeginning();
            GetDia.transform.Find("Label").GetComponent<TweenColor>().enabled = true;
        }

        // Whether or not anything dropped, the walk resumes two seconds later.
        Invoke("WaitHuman", 2f);
    }

    public void WaitHuman()
    {
        // All effects are hidden before the next walk starts.
        GetDia.SetActive(false);
		FireEff.SetActive (false);
        EatWater.SetActive(false);
        NoWater.SetActive(false);

        PosHuman();
    }

    /// <summary>
    /// 돌아가기
    /// </summary>
    public void LeavePlanet()
    {
        Debug.Log("비행기로 되돌아감 " + slotNum);

        if (!FireEff.activeSelf)
            FireEff.SetActive(true);

        // A tween is stopped only if an iTween component is present.
        if (gameObject.GetComponent<iTween>())
            iTween.Stop(gameObject);

        // Pending endHuman or WaitHuman calls are cancelled too, so none restarts the walk while it
        // leaves.
        CancelInvoke();
        // The walk back starts half a second later.
        Invoke("LeaveWaitTime", 0.5f);
    }

    private void LeaveWaitTime()
    {
        if (NoWater.activeSelf)
            NoWater.SetActive(false);

        ht.Clear();

        startPos = gameObject.transform.localPosition;
        // This is the same fixed point OnEnable first uses as the start; the walk back takes 2
        // seconds.
        endPos = new Vector3(-244f, -203f, 0f) ;

        ht.Add("time", 2f);
        ht.Add("name", "Leave");
        ht.Add("easeType", iTween.EaseType.linear);
        ht.Add("islocal", true);
        ht.Add("movetopath", false);
        ht.Add("path", new Vector3[] { startPos, endPos});
        ht.Add("oncompletetarget", gameObject);
        ht.Add("oncomplete", "LeavePlanetEnd");
        iTween.MoveTo(gameObject, ht);
    }

    private void LeavePlanetEnd()
    {
        //---> 면세점 구매 획득 다이아 체크
        List<ResearchTravelInfo> nowInfoList = GameManager.Instance.researchTravelDic[4];
        int level = GameManager.Instance.researchTravelLevelList[4];
        // Payout chance equals the research value in percent, because a roll of 1 to 100 is
        // compared with <=. A value of 30 pays on 30 of 100 rolls, and the payout is the whole
        // remaining diamond count.
        int randomNumber = Random.Range(1, 101);

        //---> 면세점 구매 다이아 지급
        if (randomNumber <= nowInfoList[level].value)
        {
            Debug.Log("면세점 확률 " + nowInfoList[level].value + "   확률 " + randomNumber);
            GameManager.Instance.gameInfo.dia += GameManager.Instance.touristList[slotNum].dia;
            GameManager.Instance.resourceChk.ViewInfo();
            GameManager.Instance.resourceChk.DiaTween();

            GameManager.Instance.researchTravelManager.DutyFree_GetDia_Eff(GameManager.Instance.touristList[slotNum].dia);
        }

        // Zeroed whether or not it paid, so the next OnEnable refills the count from research 1.
        GameManager.Instance.touristList[slotNum].dia = 0;
        gameObject.SetActive(false);
    }
}
