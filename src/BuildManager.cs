using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class BuildManager : MonoBehaviour
{
    private TextData textData;

    public GameObject BridgeObj;        //다리 건설 오브젝트
    public GameObject SpriteSub;        //다리 건설 부족 스프라이트

    public GameObject BuildBridgeSlot;  //다리 건설 버튼 슬롯

    public GameObject BuildPop_Grid;    //건설 슬롯 전체
    public GameObject BuildObjSlots;    //실제 건물 오브젝트 슬롯들


    public UILabel LabelTitle;      //타이틀
    public UILabel LabelExplanation;    //설명

    public List<GameObject> bridgeObjList = new List<GameObject>();    //다리 오브젝트 리스트 (텍스쳐 채우기 용)
    public List<GameObject> buildSlotList = new List<GameObject>();     //건설 슬롯
    public List<GameObject> buildGameSlotList = new List<GameObject>();     //건설 게임 슬롯
    public List<GameObject> skillPopObjList = new List<GameObject>();       //바텀 팝업 오브젝트 리스트

    public GameObject BuildHighWaySlot;     //고속도로 슬롯
    public GameObject HighWayObj;           //고속도로 건설되었을 때 오브젝트
    public GameObject HighWayPop;           //고속도로 스킬 팝업
    public GameObject CloseBtn;             //빌드 슬롯 끄기 버튼
    public bool buildFlag = false;          //건물 건설 확인용 플래그(첫줄 다리../ 둘째줄 건물)

    public int tempNumber = 0;      //건설 버튼 누른 번호
    public int tempLevel = 0;       //건설 버튼 레벨

    public int tempGameSlotCount = 0;   //건물 넣을 위치
    public UILabel cantBuildLabel;      //다리 못짓는 이유
    public GameObject LabelNeedWater;   //물이 부족했을 때 사운드 레이블
    public GameObject BuildDistoroyPop;   //건물 철거시 팝업

    public GameObject LabelEff;
    private bool popOpened;

    //건설 오브젝트 리스트 생성자
    void Awake()
    {
        //건설 슬롯 리스트 : 자식 중에 Slot이 붙은 오브젝트가 있으면 list에 계속 추가
        Transform[] tempBuildSlot = BuildPop_Grid.GetComponentsInChildren<Transform>(true);

        int slotNum = 0;
        for (int i = 0; i < tempBuildSlot.Length; i++)
        {
            if (tempBuildSlot[i].CompareTag("Slot"))
            {
                buildSlotList.Add(tempBuildSlot[i].gameObject);       //리스트에 슬롯 추가
                buildSlotList[slotNum].GetComponent<BuildSlot>().slotNum = slotNum; //번호 추가
                slotNum++;
            }
        }
        //다리 오브젝트 찾기 : 자식 중에 Bridge가 붙은 오브젝트가 있으면 list에 계속 추가
        Transform[] tempBridgeObj = BridgeObj.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < tempBridgeObj.Length; i++)
        {
            if (tempBridgeObj[i].CompareTag("Bridge"))
            {
                bridgeObjList.Add(tempBridgeObj[i].gameObject);       //리스트에 다리 조각 추가
            }
        }

        //실제 건물 위치 슬롯
        Transform[] tempBuildGameSlot = BuildObjSlots.GetComponentsInChildren<Transform>(true);
        slotNum = 0;
        for (int i = 0; i < tempBuildGameSlot.Length; i++)
        {
            if (tempBuildGameSlot[i].CompareTag("Slot"))
            {
                buildGameSlotList.Add(tempBuildGameSlot[i].gameObject);       //리스트에 슬롯 추가
                buildGameSlotList[slotNum].GetComponent<BuildGameSlot>().slotNum = slotNum; //번호 추가
                slotNum++;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        CloseBtn.SetActive(false);  //건설 버튼들 켜기 버튼 끄기
        cantBuildLabel.gameObject.SetActive(false);     //다리 건설 못하는 이유 끄기

        //1.TextData 불러오기
        textData = GameManager.Instance.textData;
        GameManager.Instance.buildManager = this;

        //텍스트 불러오기
        LabelTitle.text = textData.Texts[13].text;  //건설 타이틀
        LabelExplanation.text = textData.Texts[14].text;    //건설 개요

        cantBuildLabel.text = textData.Texts[68].text + "\n" + textData.Texts[69].text;   //건설할 수 없습니다

        LabelEff.GetComponent<UILabel>().text = textData.Texts[302].text;       //목표 건설로 건물 효율 표시 바뀜!

        //bridge 오브젝트들 다 끄기
        for (int i = 0; i < bridgeObjList.Count; i++)
        {
            bridgeObjList[i].SetActive(false);
        }
        //다리 건설 부족 이미지 끄기
        SpriteSub.SetActive(false);


        LoadBridge();   //다리 불러오기

        StartCoroutine("BuyChkCoru");   //아이콘 불러오기 시작

        BuildGameObjLoad();    //건물 프리팹 불러오기 로드

        StartCoroutine("BuildGetWaterCoru");

    }

    //건물 오브젝트 불러오기
    public void BuildGameObjLoad()
    {
        // 건물 오브젝트 임시 추가 해당 오브젝트 떨어져 트위닝 끝나고 불이 들어옴!!
        if (this.tempLevel != 0)
        {
            this.buildGameSlotList[this.tempGameSlotCount].GetComponent<BuildGameSlot>().objList[this.tempNumber].GetComponent<TweenScale>().ResetToBeginning();
            this.buildGameSlotList[this.tempGameSlotCount].GetComponent<BuildGameSlot>().objList[this.tempNumber].GetComponent<TweenScale>().enabled = true;
        }
        
        // Slot index i in buildSlotDataList maps one-to-one onto buildGameSlotList[i], so the
        // saved slot list must never be longer than the scene's game slots or this indexing
        // throws.
        for (int i = 0; i < GameManager.Instance.buildSlotDataList.Count; i++)
        {
            //번호가 있을 때만
            if (GameManager.Instance.buildSlotDataList[i].level != 0)
            {
                int buildNum = GameManager.Instance.buildSlotDataList[i].number;     //건물 번호
                int level = GameManager.Instance.buildSlotDataList[i].level;    //건물 레벨

                this.buildGameSlotList[i].GetComponent<BuildGameSlot>().objList[buildNum].SetActive(true);
                GameManager.Instance.buildManager.buildGameSlotList[i].GetComponent<BuildGameSlot>().LevelBuild();

                //주택 : 주택 스킬 바뀜
                if (buildNum == 0)
                {
                    // Saved level is divided by 5 before it reaches the action, then clamped to
                    // 1..10; for example level 3 gives 0 and becomes 1, level 27 gives 5, and
                    // level 60 gives 12 and becomes 10.
                    level /= 5;
                    if (level == 0)
                        level = 1;
                    if (level > 10)
                        level = 10;     //만렙 10레벨

                    this.buildGameSlotList[i].GetComponent<BuildGameSlot>().objList[buildNum].GetComponent<BuildHouseAction>().BuildAction(level);
                }
                //사무실
                if (buildNum == 1)
                {
                    level /= 5;
                    if (level == 0)
                        level = 1;
                    if (level > 10)
                        level = 10;     //만렙 10레벨

                    this.buildGameSlotList[i].GetComponent<BuildGameSlot>().objList[buildNum].GetComponent<BuildOfficeAction>().BuildAction(level);
                }
                //공장
                if (buildNum == 2)
                {
                    level /= 5;
                    if (level == 0)
                        level = 1;
                    if (level > 10)
                        level = 10;     //만렙 10레벨

                    this.buildGameSlotList[i].GetComponent<BuildGameSlot>().objList[buildNum].GetComponent<BuildFactoryAction>().BuildAction(level);
                }
            }
        }

        //고속도로가 개통되었으면 켜주기
        if (GameManager.Instance.highWayLevel > 0)
        {
            // Below level 30 only the first highway segment is shown; from 30 on, both are shown.
            HighWayObj.SetActive(true);
            if (GameManager.Instance.highWayLevel < 30)
            {
                //고속도로 켜주기
                HighWayObj.transform.Find("_1_HighWay").gameObject.SetActive(true);
            }

            if (GameManager.Instance.highWayLevel >= 30)
            {
                Debug.Log("2고속도로 개통 : " + GameManager.Instance.highWayLevel);
                //고속도로 켜주기 1,2
                HighWayObj.transform.Find("_1_HighWay").gameObject.SetActive(true);
                HighWayObj.transform.Find("_2_HighWay").gameObject.SetActive(true);
            }
        }
    }


    //BuyChk(돈 체크)하는 코루틴
    public IEnumerator BuyChkCoru()
    {
        while (true)
        {
            BuyChk();
            yield return new WaitForSeconds(1.0f);
        }
    }

    //건설 체크용
    public void BuyChk()
    {
        BuildBridgeSlot.GetComponent<BuildBridgeSlot>().BuyChk();   //다리 도면

        //해당 단계까지 다리가 건설됐을 때만!!!
        buildFlag = BuildPossbleChk(false);     //건물 건설 가능 여부 체크

        //건설 슬롯별 구매 가능 체크
        for (int i = 0; i < GameManager.Instance.buildDic.Count; i++)
        {
            buildSlotList[i].GetComponent<BuildSlot>().BuyChk();
        }

        //고속도로 건설 체크
        BuildHighWaySlot.GetComponent<BuildHighWaySlot>().BuyChk();
    }

    //건설 가능 체크
    public bool BuildPossbleChk(bool flag)
    {
        // Only slots unlocked by the bridge (indices below buildBridgeLevel) are checked; the
        // result is true if any unlocked slot is still empty, otherwise the passed-in flag is
        // returned unchanged, so BuyChk passes false to get a plain yes or no.
        for (int i = 0; i < GameManager.Instance.buildBridgeLevel; i++)
        {
            //건설은 되있는데 건물이 없으면
            if (GameManager.Instance.buildSlotDataList[i].level == 0)
            {
                flag = true;
                break;
            }
        }

        return flag;

    }

    //다리 불러오기(스프라이트 채우기)
    public void LoadBridge()
    {
        // The checks below are cumulative rather than else-if: each stage overwrites the fill
        // amount, position and size set by lower stages, so the last matching block wins.
        // Reordering the blocks or turning them into a switch would lose the size changes made at
        // earlier stages that later stages rely on.
        int count = GameManager.Instance.buildBridgeLevel;

        //크기 다르므로 보정 값 해줘야함 ㅠ
        if (count == 0)     //0단계
        {
            if (!bridgeObjList[0].activeSelf)
            {
                bridgeObjList[0].SetActive(true);
            }
            bridgeObjList[0].GetComponent<UISprite>().fillAmount = 0.15f;
        }
        if (count >= 1)     //1단계
        {
            if (!bridgeObjList[0].activeSelf)
                bridgeObjList[0].SetActive(true);

            bridgeObjList[0].GetComponent<UISprite>().fillAmount = 0.335f;

            //부족한 조각 위치로 이동
            SpriteSub.SetActive(true);
            SpriteSub.transform.localPosition = new Vector3(-127.2f, -329.6f, 0);
        }
        if (count >= 2)     //2단계
        {
            bridgeObjList[0].GetComponent<UISprite>().fillAmount = 0.444f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-48.4f, -329.6f, 0);
        }
        if (count >= 3)     //3단계
        {
            bridgeObjList[0].GetComponent<UISprite>().fillAmount = 0.556f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(32.8f, -329.6f, 0);
        }
        if (count >= 4)     //4단계
        {
            bridgeObjList[0].GetComponent<UISprite>().fillAmount = 0.665f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(112.0f, -329.6f, 0);
        }
        // A piece is complete when its fill reaches 1; at that point the marker for the missing
        // part is hidden until the next piece turns it back on.
        if (count >= 5)     //5단계  예외
        {
            bridgeObjList[0].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        if (count >= 6)     //6단계
        {
            if (!bridgeObjList[1].activeSelf)
            {
                bridgeObjList[1].SetActive(true);
            }
            bridgeObjList[1].GetComponent<UISprite>().fillAmount = 0.283f;
        }
        if (count >= 7)     //7단계
        {
            bridgeObjList[1].GetComponent<UISprite>().fillAmount = 0.486f;
            //부족한 조각 켜주기
            SpriteSub.SetActive(true);
            //부족한 조각 : 높이 조절
            SpriteSub.GetComponent<UISprite>().spriteName = "brigeLeg2";
            SpriteSub.GetComponent<UISprite>().MakePixelPerfect();
            SpriteSub.GetComponent<UISprite>().height = 85;
            SpriteSub.GetComponent<UISprite>().width = 12;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(37.0f, -191.6f, 0);
        }
        if (count >= 8)     //8단계
        {
            bridgeObjList[1].GetComponent<UISprite>().fillAmount = 0.615f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(116.9f, -191.6f, 0);
        }
        if (count >= 9)     //9단계
        {
            bridgeObjList[1].GetComponent<UISprite>().fillAmount = 0.745f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(197.5f, -191.6f, 0);
        }
        if (count >= 10)     //10단계
        {
            bridgeObjList[1].GetComponent<UISprite>().fillAmount = 0.872f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(276.2f, -191.6f, 0);
        }
        if (count >= 11)    //11단계 예외
        {
            bridgeObjList[1].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        // Each new piece is switched on only once and keeps being filled by later stages, so every
        // piece below the current stage stays visible.
        if (count >= 12)    //12단계
        {
            if (!bridgeObjList[2].activeSelf)
            {
                bridgeObjList[2].SetActive(true);
            }
            bridgeObjList[2].GetComponent<UISprite>().fillAmount = 0.295f;
            //부족한 조각 켜주기
            SpriteSub.SetActive(true);
            //부족한 조각 : 높이, 너비 변경
            SpriteSub.GetComponent<UISprite>().height = 140;
            SpriteSub.GetComponent<UISprite>().width = 12;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-265.9f, -165.3f, 0);
        }
        if (count >= 13)    //13단계
        {
            bridgeObjList[2].GetComponent<UISprite>().fillAmount = 0.533f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-187.0f, -165.3f, 0);
        }
        if (count >= 14)    //14단계 예외
        {
            bridgeObjList[2].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        if (count >= 15)    //15단계
        {
            if (!bridgeObjList[3].activeSelf)
            {
                bridgeObjList[3].SetActive(true);
            }
            bridgeObjList[3].GetComponent<UISprite>().fillAmount = 0.683f;
            //부족한 조각 켜주기
            SpriteSub.SetActive(true);
            //부족한 조각 : 높이만 변경
            SpriteSub.GetComponent<UISprite>().height = 82;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(273.9f, -99.2f, 0);
        }
        if (count >= 16)    //16단계 예외
        {
            bridgeObjList[3].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        if (count >= 17)    //17단계
        {
            if (!bridgeObjList[4].activeSelf)
            {
                bridgeObjList[4].SetActive(true);
            }
            bridgeObjList[4].GetComponent<UISprite>().fillAmount = 0.358f;
            //부족한 조각 켜주기
            SpriteSub.SetActive(true);
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-265.0f, -46.5f, 0);
        }
        if (count >= 18)    //18단계
        {
            bridgeObjList[4].GetComponent<UISprite>().fillAmount = 0.646f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-186f, -46.6f, 0);
        }
        if (count >= 19)    //19단계 예외
        {
            bridgeObjList[4].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        if (count >= 20)    //20단계
        {
            if (!bridgeObjList[5].activeSelf)
            {
                bridgeObjList[5].SetActive(true);
            }
            bridgeObjList[5].GetComponent<UISprite>().fillAmount = 0.117f;
            //부족한 조각 켜주기
            SpriteSub.SetActive(true);
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-279.8f, 47.2f, 0);
        }
        if (count >= 21)    //21단계
        {
            bridgeObjList[5].GetComponent<UISprite>().fillAmount = 0.226f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-201.1f, 46.5f, 0);
        }
        if (count >= 22)    //22단계
        {
            bridgeObjList[5].GetComponent<UISprite>().fillAmount = 0.338f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-120.6f, 47.7f, 0);
        }
        if (count >= 23)    //23단계
        {
            bridgeObjList[5].GetComponent<UISprite>().fillAmount = 0.447f;
            //부족한 조각 위치로 이동
            SpriteSub.GetComponent<UISprite>().height = 230;
            SpriteSub.transform.localPosition = new Vector3(-42.4f, -25.7f, 0);
        }
        if (count >= 24)    //24단계
        {
            bridgeObjList[5].GetComponent<UISprite>().fillAmount = 0.559f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(38.2f, -25.7f, 0);
        }
        if (count >= 25)    //25단계
        {
            bridgeObjList[5].GetComponent<UISprite>().fillAmount = 0.673f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(120.2f, -25.7f, 0);
        }
        if (count >= 26)    //26단계
        {
            bridgeObjList[5].GetComponent<UISprite>().fillAmount = 0.783f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(199.1f, -25.7f, 0);
        }
        if (count >= 27)    //27단계
        {
            bridgeObjList[5].GetComponent<UISprite>().fillAmount = 0.891f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(276.7f, -25.7f, 0);
        }
        if (count >= 28)    //28단계 예외
        {
            bridgeObjList[5].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        // Stages 29 to 32 never touch SpriteSub, so it stays hidden from stage 28 until stage 33
        // turns it on again.
        if (count >= 29)    //29단계
        {
            if (!bridgeObjList[6].activeSelf)
            {
                bridgeObjList[6].SetActive(true);
            }
            bridgeObjList[6].GetComponent<UISprite>().fillAmount = 0.322f;

        }
        if (count >= 30)    //30단계 예외
        {
            bridgeObjList[6].GetComponent<UISprite>().fillAmount = 1f;
        }



        if (count >= 31)    //31단계
        {
            if (!bridgeObjList[7].activeSelf)
            {
                bridgeObjList[7].SetActive(true);
            }
            bridgeObjList[7].GetComponent<UISprite>().fillAmount = 0.706f;
        }
        if (count >= 32)    //32단계 예외
        {
            bridgeObjList[7].GetComponent<UISprite>().fillAmount = 1f;
        }



        if (count >= 33)    //33단계
        {
            if (!bridgeObjList[8].activeSelf)
            {
                bridgeObjList[8].SetActive(true);
            }
            bridgeObjList[8].GetComponent<UISprite>().fillAmount = 0.325f;
            //부족한 조각 켜주기
            SpriteSub.SetActive(true);
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-82.3f, 166.8f, 0);
            //부족한 조각 높이로 이동
            SpriteSub.GetComponent<UISprite>().height = 135;
        }
        if (count >= 34)    //34단계
        {
            bridgeObjList[8].GetComponent<UISprite>().fillAmount = 0.5f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-4.4f, 166.8f, 0);
        }
        if (count >= 35)    //35단계
        {
            bridgeObjList[8].GetComponent<UISprite>().fillAmount = 0.686f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(78.2f, 166.8f, 0);
        }
        if (count >= 36)    //36단계 예외
        {
            bridgeObjList[8].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        if (count >= 37)    //37단계
        {
            if (!bridgeObjList[9].activeSelf)
            {
                bridgeObjList[9].SetActive(true);
            }
            bridgeObjList[9].GetComponent<UISprite>().fillAmount = 0.5f;
            //부족한 조각 켜주기
            SpriteSub.SetActive(true);
            //부족한 조각 : 높이 변경
            SpriteSub.GetComponent<UISprite>().height = 82;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-282.2f, 231.4f, 0);
        }
        if (count >= 38)    //38단계 예외
        {
            bridgeObjList[9].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        if (count >= 39)    //39단계
        {
            if (!bridgeObjList[10].activeSelf)
            {
                bridgeObjList[10].SetActive(true);
            }
            bridgeObjList[10].GetComponent<UISprite>().fillAmount = 0.335f;
            //부족한 조각 켜주기
            SpriteSub.SetActive(true);
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-44.5f, 285.8f, 0);
        }
        if (count >= 40)    //40단계
        {
            bridgeObjList[10].GetComponent<UISprite>().fillAmount = 0.667f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(36.5f, 286.0f, 0);
        }
        if (count >= 41)    //41단계 예외
        {
            bridgeObjList[10].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        if (count >= 42)    //42단계
        {
            if (!bridgeObjList[11].activeSelf)
            {
                bridgeObjList[11].SetActive(true);
            }
            bridgeObjList[11].GetComponent<UISprite>().fillAmount = 0.203f;
            //부족한 조각 켜주기
            SpriteSub.SetActive(true);
            //부족한 조각 : 높이 변경
            SpriteSub.GetComponent<UISprite>().height = 135;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-279.8f, 347.6f, 0);
        }
        if (count >= 43)    //43단계 : 높이 변경
        {
            bridgeObjList[11].GetComponent<UISprite>().fillAmount = 0.39f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-202.4f, 348.7f, 0);
            SpriteSub.GetComponent<UISprite>().height = 140;
        }
        if (count >= 44)    //44단계
        {
            bridgeObjList[11].GetComponent<UISprite>().fillAmount = 0.598f;
            //부족한 조각 위치로 이동
            SpriteSub.transform.localPosition = new Vector3(-116.1f, 375.2f, 0);
            //부족한 조각 : 높이 변경
            SpriteSub.GetComponent<UISprite>().height = 85;
        }
        if (count >= 45)    //45단계 예외
        {
            bridgeObjList[11].GetComponent<UISprite>().fillAmount = 1f;
            //불필요 조각 삭제
            SpriteSub.SetActive(false);
        }



        // Stage 46 is the last one handled; any higher level shows the same fully built bridge.
        if (count >= 46)    //46단계
        {
            if (!bridgeObjList[12].activeSelf)
            {
                bridgeObjList[12].SetActive(true);
            }
            bridgeObjList[12].GetComponent<UISprite>().fillAmount = 1f;
        }




    }

    //건물 건설 가능한 슬롯 키기(건물들 켜주기 버튼)
    public void ActiveBuildSrcSlot()
    {
        CloseBtn.SetActive(true);       //본 슬롯 끄기 버튼

        //단계만큼 통행제 건설

        for (int i = 0; i < GameManager.Instance.buildBridgeLevel; i++)
        {
            //사용 중인 슬롯만 버튼을 끄고 아니면 버튼 키기
            if(GameManager.Instance.buildSlotDataList[i].level != 0)
            {
                buildGameSlotList[i].GetComponent<BuildGameSlot>().ButtonBuild.SetActive(false);
            }
            else
            {
                buildGameSlotList[i].GetComponent<BuildGameSlot>().ButtonBuild.SetActive(true);
            }
        }
    }




    //건설 데이터 SetBuildData
    public void SetBuildData()
    {
        //건설 슬롯 끄기
        DisableBuildSrcSlot();

        // The entry list for the chosen building is indexed directly: name comes from entry 0 and
        // price from entry 1, so every buildDic entry needs at least two items.
        List<BuildInfo> tempBuild = GameManager.Instance.buildDic[tempNumber];  //건설 임시 리스트
        //건설 : 여러개여도 이름 바뀌진 않음
        Debug.Log("건설 건물 이름 : " + tempBuild[0].name +
            "   가격 : " + tempBuild[1].price);

        //돈 비교해서 한 번더 체크
        if (GameManager.Instance.gameInfo.dia < tempBuild[1].price)
        {
            Debug.Log("구매 실패 : 다이아가 부족함");
            //알림 창 띄우기
            cantBuildLabel.gameObject.SetActive(true);
            //효과 주기
            cantBuildLabel.GetComponent<TweenColor>().ResetToBeginning();
            cantBuildLabel.GetComponent<TweenColor>().enabled = true;

            cantBuildLabel.GetComponent<TweenScale>().ResetToBeginning();
            cantBuildLabel.GetComponent<TweenScale>().enabled = true;
        }
        else//건설 할 수 있음
        {
            //건설 할 수 있으면 조건들 처리 + 건설 데이터 적용
            GameManager.Instance.gameInfo.dia -= tempBuild[1].price;    //가격 차감

            //건설 후 리소스 창 실시간 반영
            GameManager.Instance.resourceChk.ViewInfo();     //한 번 리소스 체크해준 후
            GameManager.Instance.resourceChk.DiaTween();    //효과 부여 ***  건물 가격 차감 효과

            //주택 건설하면 최대 인구수 늘림
            if (tempNumber == 0)
            {
                GameManager.Instance.gameInfo.maxHuman += 1;

                //건설 후 리소스 창 실시간 반영
                GameManager.Instance.resourceChk.ViewInfo();     //한 번 리소스 체크해준 후
                GameManager.Instance.resourceChk.HumanTween();   //효과 부여 *** 인구수 증가 효과

                //건설할 물 늘리기 
                GameManager.Instance.gameInfo.buildNeedWater += 1;
            }

            Debug.Log("★ 건물 데이터 적용");         //buildSlotDataList : 슬롯 위치           tempNumber : 선택한 번호
            // The chosen building is written into the slot picked earlier before BuildGameObjLoad
            // runs, because that call reads both this data and the tempLevel/tempNumber values.
            GameManager.Instance.buildSlotDataList[tempGameSlotCount].number = tempNumber;   //선택한 번호 데이터 적용
            GameManager.Instance.buildSlotDataList[tempGameSlotCount].level = tempLevel;     //레벨 데이터 적용
            Debug.Log("적용한 건물 데이터 - 번호 : " + GameManager.Instance.buildSlotDataList[tempGameSlotCount].number +
                      "    레벨 : " + GameManager.Instance.buildSlotDataList[tempGameSlotCount].level);
                                                                                                                                                    
            //건물 오브젝트 불러오기
            BuildGameObjLoad();

            // Reset after loading so that a later BuildGameObjLoad does not replay the drop tween.
            tempNumber = 0;   //초기화
            tempLevel = 0;    //초기화

            //건물 안을 탭하라!!!!!!!!!! 이펙트
            LabelEff.GetComponent<TweenColor>().ResetToBeginning();
            LabelEff.GetComponent<TweenColor>().enabled = true;


        }
    }

    //건물 건설 가능한 슬롯 끄기
    public void DisableBuildSrcSlot()
    {
        CloseBtn.SetActive(false);

        //버튼이 되있는 곳만 끄기
        for (int i = 0; i < GameManager.Instance.buildBridgeLevel; i++)
        {
            buildGameSlotList[i].GetComponent<BuildGameSlot>().ButtonBuild.SetActive(false);
        }
    }


    //스킬 팝업 활성화
    public void ActiveBuildSkillPop(int slotNum)
    {
        // The stored building number picks the popup from skillPopObjList, so the list must be
        // ordered by building number. Numbers 3 and 4 have no case: their popup is activated but
        // given no data.
        int buildNum = GameManager.Instance.buildSlotDataList[slotNum].number;

        skillPopObjList[buildNum].SetActive(true);        //팝업 활성화

        switch (buildNum)
        {
            case 0://주택
                skillPopObjList[buildNum].GetComponent<HouseSkillUpPop>().slotNum = slotNum;
                skillPopObjList[buildNum].GetComponent<HouseSkillUpPop>().buildNum = buildNum;
                skillPopObjList[buildNum].GetComponent<HouseSkillUpPop>().buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
                skillPopObjList[buildNum].GetComponent<HouseSkillUpPop>().ViewInfo();
                break;
            case 1://사무실
                skillPopObjList[buildNum].GetComponent<OfficeSkillUpPop>().slotNum = slotNum;
                skillPopObjList[buildNum].GetComponent<OfficeSkillUpPop>().buildNum = buildNum;
                skillPopObjList[buildNum].GetComponent<OfficeSkillUpPop>().buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
                skillPopObjList[buildNum].GetComponent<OfficeSkillUpPop>().ViewInfo();
                break;
            case 2://공장
                skillPopObjList[buildNum].GetComponent<FactorySkillUpPop>().slotNum = slotNum;
                skillPopObjList[buildNum].GetComponent<FactorySkillUpPop>().buildNum = buildNum;
                skillPopObjList[buildNum].GetComponent<FactorySkillUpPop>().buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
                skillPopObjList[buildNum].GetComponent<FactorySkillUpPop>().ViewInfo();
                break;
            case 5://자동차회사
                skillPopObjList[buildNum].GetComponent<CarSkillUpPop>().slotNum = slotNum;
                skillPopObjList[buildNum].GetComponent<CarSkillUpPop>().buildNum = buildNum;
                skillPopObjList[buildNum].GetComponent<CarSkillUpPop>().buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
                skillPopObjList[buildNum].GetComponent<CarSkillUpPop>().ViewInfo();
                break;
            case 6://우주선회사
                skillPopObjList[buildNum].GetComponent<SpaceSkillUpPop>().slotNum = slotNum;
                skillPopObjList[buildNum].GetComponent<SpaceSkillUpPop>().buildNum = buildNum;
                skillPopObjList[buildNum].GetComponent<SpaceSkillUpPop>().buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
                skillPopObjList[buildNum].GetComponent<SpaceSkillUpPop>().ViewInfo();
                break;
            case 7://공원
                skillPopObjList[buildNum].GetComponent<ParkSkillUpPop>().slotNum = slotNum;
                skillPopObjList[buildNum].GetComponent<ParkSkillUpPop>().buildNum = buildNum;
                skillPopObjList[buildNum].GetComponent<ParkSkillUpPop>().buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
                skillPopObjList[buildNum].GetComponent<ParkSkillUpPop>().ViewInfo();
                break;
            case 8://대형마트
                skillPopObjList[buildNum].GetComponent<MartSkillUpPop>().slotNum = slotNum;
                skillPopObjList[buildNum].GetComponent<MartSkillUpPop>().buildNum = buildNum;
                skillPopObjList[buildNum].GetComponent<MartSkillUpPop>().buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
                skillPopObjList[buildNum].GetComponent<MartSkillUpPop>().ViewInfo();
                break;
            case 9://배터리회사
                skillPopObjList[buildNum].GetComponent<BetterySkillUpPop>().slotNum = slotNum;
                skillPopObjList[buildNum].GetComponent<BetterySkillUpPop>().buildNum = buildNum;
                skillPopObjList[buildNum].GetComponent<BetterySkillUpPop>().buildLevel = GameManager.Instance.buildSlotDataList[slotNum].level;
                skillPopObjList[buildNum].GetComponent<BetterySkillUpPop>().ViewInfo();
                break;
        }
    }

    //고속도로 스킬 팝업
    public void ActiveHighWaySkillPop()
    {
        //팝업창을 켜준다.
        if (!HighWayPop.activeSelf)
        {
            HighWayPop.SetActive(true);
        }

        HighWayPop.GetComponent<HighSkillUpPop>().ViewInfo();
    }


    //건물 유지용 물 소모 코루틴
    IEnumerator BuildGetWaterCoru()
    {
        while (true)
        {
            // Upkeep is taken every 200 seconds. The first charge comes one full interval after
            // Start, not right away.
            yield return new WaitForSeconds(200.0f);

            if (GameManager.Instance.gameInfo.nowWater >= GameManager.Instance.gameInfo.buildNeedWater) //물 있을 때
            {
                GameManager.Instance.gameInfo.nowWater -= GameManager.Instance.gameInfo.buildNeedWater;
                GameManager.Instance.resourceChk.ViewInfo();
                GameManager.Instance.resourceChk.WaterTween();
                GameManager.Instance.gameInfo.noBuildNeedWaterFlag = false;

                //물 부족 상태 지우기
                for (int i = 0; i < buildGameSlotList.Count; i++)
                {
                    Debug.Log("물 부족 이펙트를 끔");
                    //사용하지 않는 건물은 넘어감
                    if (GameManager.Instance.buildSlotDataList[i].level == 0)
                        continue;

                    //사용하는 건물만 비교
                    if(buildGameSlotList[i].GetComponent<BuildGameSlot>().noWaterEff.activeSelf)
                    {
                        buildGameSlotList[i].GetComponent<BuildGameSlot>().CloseNoWaterEff();
                    }
                }
            }
            else //물 없을 때
            {
                // When water is short, the loop below blocks the 200-second cycle and checks every
                // second. The next regular charge is counted only after the shortage ends and this
                // wait resumes.
                GameManager.Instance.gameInfo.noBuildNeedWaterFlag = true;
                bool waterPaid = false;



                // While water is short, the warning label is refreshed each second and empty slots
                // are skipped; when water reaches the upkeep amount, it is charged once, the slot
                // effects are cleared and the label fades.
                while (!waterPaid)
                {
                    yield return new WaitForSeconds(1.0f);
                    //물 부족 레이블 켜기
                    if (!LabelNeedWater.activeSelf)
                    {
                        LabelNeedWater.SetActive(true);
                    }
                    LabelNeedWater.GetComponent<UILabel>().alpha = 1.0f;
                    // textData can still be null if this runs before Start sets it, so it is
                    // fetched again here.
                    if (textData == null)
                        textData = GameManager.Instance.textData;

                    LabelNeedWater.GetComponent<UILabel>().text = textData.Texts[146].text + " " + textData.Texts[147].text + "\n" + textData.Texts[162].text + " : " +
                            GameManager.Instance.gameInfo.buildNeedWater.ToString("n0");

                    // nowWater >= buildWater 가 되면 종료
                    if (GameManager.Instance.gameInfo.nowWater >= GameManager.Instance.gameInfo.buildNeedWater)
                    {
                        waterPaid = true;

                        GameManager.Instance.gameInfo.nowWater -= GameManager.Instance.gameInfo.buildNeedWater;
                        GameManager.Instance.resourceChk.ViewInfo();
                        GameManager.Instance.resourceChk.WaterTween();
                        GameManager.Instance.gameInfo.noBuildNeedWaterFlag = false;

                        //물 부족 상태 지우기
                        for (int i = 0; i < buildGameSlotList.Count; i++)
                        {
                            Debug.Log("물 부족 이펙트를 끔");
                            //사용하지 않는 건물은 넘어감
                            if (GameManager.Instance.buildSlotDataList[i].level == 0)
                                continue;

                            //사용하는 건물만 비교
                            if (buildGameSlotList[i].GetComponent<BuildGameSlot>().noWaterEff.activeSelf)
                            {
                                buildGameSlotList[i].GetComponent<BuildGameSlot>().CloseNoWaterEff();
                            }
                        }

                        LabelNeedWater.GetComponent<TweenColor>().ResetToBeginning();
                        LabelNeedWater.GetComponent<TweenColor>().enabled = true;
                    }
                    else  //조건 만족 할 때까지 이펙트 돌리기
                    {
                        //물 부족 보여줌
                        for (int i = 0; i < buildGameSlotList.Count; i++)
                        {
                            //사용하지 않는 건물은 넘어감
                            if (GameManager.Instance.buildSlotDataList[i].level == 0)
                                continue;

                            //사용하는 건물만 비교
                            if (!buildGameSlotList[i].GetComponent<BuildGameSlot>().noWaterEff.activeSelf)
                            {
                                buildGameSlotList[i].GetComponent<BuildGameSlot>().ActionNoWaterEff();
                            }
                        }
                    }
                }

            }

            Debug.Log("물부족 체크 : " + GameManager.Instance.gameInfo.noBuildNeedWaterFlag);
        }
    }

    //빌드 정보 불러오기
    public void BuildPopInfoView()
    {
        //팝업 처음 켜졌으면 그만!
        if (!popOpened)
        {
            popOpened = true;
            return;
        }


        //건설도록 아이콘 불러오기
        for (int i = 0; i < buildSlotList.Count; i++)
        {
            buildSlotList[i].GetComponent<BuildSlot>().ValueInfo();
        }
    }


    //철거 버튼 켜주기!
    public void DIstroyBuildIconView()
    {
        Debug.Log("건물 철거 아이콘 켜기");
        //레벨 체크해서 철거 버튼 켜주기
        for (int i = 0; i < GameManager.Instance.buildSlotDataList.Count; i++)
        {           
            //건물 레벨이 0보다 크면 활성
            if (GameManager.Instance.buildSlotDataList[i].level > 0)
            {
                //주택 건물은 끔
                if (GameManager.Instance.buildSlotDataList[i].number == 0)
                {
                    continue;
                }


                //주식회사, 은행만 버튼 끔
                //은행
                if (GameManager.Instance.buildSlotDataList[i].number == 3)
                {
                    Debug.Log("은행");
                    GameManager.Instance.buildManager.buildGameSlotList[i].GetComponent<BuildGameSlot>().objList[3].transform.Find("BankBtn").gameObject.SetActive(false);

                }
                //주식회사
                if (GameManager.Instance.buildSlotDataList[i].number == 4)
                {
                    Debug.Log("주식회사");
                    GameManager.Instance.buildManager.buildGameSlotList[i].GetComponent<BuildGameSlot>().objList[4].transform.Find("StockBtn").gameObject.SetActive(false);

                }





                //버튼 켜주기
                GameManager.Instance.buildManager.buildGameSlotList[i].transform.Find("DistroyBtn").gameObject.SetActive(true);
            }
        }
    }

    //건물 철거 액션
    public void DistroyBuildAction(int slotNum)
    {
        Debug.Log("건물 철거하기 slotNum " + slotNum);
        // The slot number is set before the popup is turned on, so the popup already has it if it
        // reads the value when enabled.
        BuildDistoroyPop.GetComponent<BuildDistoroyPop>().slotNum = slotNum;

        //팝업창을 켜줌
        if (!BuildDistoroyPop.gameObject.activeSelf)
        {
            BuildDistoroyPop.SetActive(true);
        }


    }

    //철거 버튼 끄기
    public void DisableDIstroyBuildIconView()
    {
        for (int i = 0; i < GameManager.Instance.buildSlotDataList.Count; i++)
        {            //건물 레벨이 0보다 크면 활성
            if (GameManager.Instance.buildSlotDataList[i].level > 0)
            {
                GameManager.Instance.buildManager.buildGameSlotList[i].transform.Find("DistroyBtn").gameObject.SetActive(false);
            }


            //은행
            if (GameManager.Instance.buildSlotDataList[i].number == 3)
            {
                Debug.Log("은행");
                GameManager.Instance.buildManager.buildGameSlotList[i].GetComponent<BuildGameSlot>().objList[3].transform.Find("BankBtn").gameObject.SetActive(true);

            }
            //주식회사
            if (GameManager.Instance.buildSlotDataList[i].number == 4)
            {
                Debug.Log("주식회사");
                GameManager.Instance.buildManager.buildGameSlotList[i].GetComponent<BuildGameSlot>().objList[4].transform.Find("StockBtn").gameObject.SetActive(true);

            }
        }
    }

}
