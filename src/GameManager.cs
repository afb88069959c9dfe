/*
 * Holds the game's shared runtime state as a scene singleton and builds it at startup. On Awake it
 * stores itself in a static instance. Then, only when the device reports some network
 * reachability, it has each table component on DataManager load its data and slices the loaded
 * tables into groups of 101 rows keyed by group number. It also pads fixed-size slot lists and
 * finally runs the save component's load over those prepared collections. GameSave sets the
 * first-save flag and hands off to GameSaveLoad, a coroutine triggers one save 600 seconds after
 * start, and Update maps several keys to save, load and resource changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All state is exposed as public fields, so any script holding Instance can read or change it
/// directly.
/// </summary>
public class GameManager : MonoBehaviour
{

    /// <summary>
    /// GameObject that must carry every table component GameTextLoad asks for, from TextData
    /// through ResearchTravelData. GetComponent returns null for a missing one, and the load call
    /// on it then throws, which stops the remaining loads.
    /// </summary>
    public GameObject DataManager;

    /// <summary>
    /// HideInInspector only hides these fields in the Inspector; they stay public and serialized.
    /// They must already reference the loaded table components when SetListInfo runs, because it
    /// reads every table through these fields rather than through DataManager.
    /// </summary>
    [HideInInspector]
    public TextData textData;
    [HideInInspector]
    public ProductionData productionData;
    [HideInInspector]
    public WalkHumanData walkHumanData;
    [HideInInspector]
    public ResearchData researchData;
    [HideInInspector]
    public StockData stockData;
    [HideInInspector]
    public BuildBridgeData buildBridgeData;
    [HideInInspector]
    public BuildData buildData;
    [HideInInspector]
    public PlaceBuyData placeBuyData;
    [HideInInspector]
    public Place1Data place1Data;
    [HideInInspector]
    public Place2Data place2Data;
    [HideInInspector]
    public Place3Data place3Data;
    [HideInInspector]
    public Place4Data place4Data;
    [HideInInspector]
    public Place5Data place5Data;
    [HideInInspector]
    public Place6Data place6Data;
    [HideInInspector]
    public Place7Data place7Data;
    [HideInInspector]
    public Place8Data place8Data;
    [HideInInspector]
    public Place9Data place9Data;
    [HideInInspector]
    public PopUpEventData popUpEventData;
    [HideInInspector]
    public PlanetData planetData;
    [HideInInspector]
    public ResearchTravelData researchTravelData;

    /// <summary>
    /// Filled by GameDataLoad with the GameSaveLoad on this same GameObject. GameSave and GameLoad
    /// both call through it, so neither works before GameDataLoad has run.
    /// </summary>
    [HideInInspector]
    public GameSaveLoad gameSaveLoad;

    /// <summary>
    /// These state objects are created by field initializers, so they exist before Awake and before
    /// any load. gameInfo carries the firstSet flag and the resource values that GameDataLoad,
    /// GameSave and Update touch.
    /// </summary>
    [HideInInspector]
    public GameInfo gameInfo = new GameInfo();
    [HideInInspector]
    public ProductionInfo productionInfo = new ProductionInfo();
    [HideInInspector]
    public WalkHumanInfo walkHumanInfo = new WalkHumanInfo();
    [HideInInspector]
    public BuildBank buildBank = new BuildBank();
    [HideInInspector]
    public StockInfo stockInfo = new StockInfo();

    /// <summary>
    /// Filled by SetListInfo in table order, so index i holds the row with key "i".
    /// </summary>
    public List<WalkHumanInfo> walkHumanInfoList = new List<WalkHumanInfo>();

    /// <summary>
    /// Nine production groups. SetListInfo puts table rows 0-100 in list 1, 101-201 in list 2 and
    /// so on, 101 rows per list, up to row 908.
    /// </summary>
    public List<ProductionInfo> productionList1 = new List<ProductionInfo>();
    public List<ProductionInfo> productionList2 = new List<ProductionInfo>();
    public List<ProductionInfo> productionList3 = new List<ProductionInfo>();
    public List<ProductionInfo> productionList4 = new List<ProductionInfo>();
    public List<ProductionInfo> productionList5 = new List<ProductionInfo>();
    public List<ProductionInfo> productionList6 = new List<ProductionInfo>();
    public List<ProductionInfo> productionList7 = new List<ProductionInfo>();
    public List<ProductionInfo> productionList8 = new List<ProductionInfo>();
    public List<ProductionInfo> productionList9 = new List<ProductionInfo>();
    /// <summary>
    /// Maps group number 0-8 to productionList1-9. The values are the same List objects, so a
    /// change made through the dictionary shows in the named list and the reverse.
    /// </summary>
    public Dictionary<int, List<ProductionInfo>> productionDic = new Dictionary<int, List<ProductionInfo>>();
    /// <summary>
    /// One level per production group, with the index equal to the dictionary key. SetListInfo
    /// fills nine zeros, and GameDataLoad raises index 0 to 1 when gameInfo.firstSet is still false
    /// after loading.
    /// </summary>
    public List<int> productionLevelList = new List<int>();

    /// <summary>
    /// Ten research groups split the same way as production, 101 rows each, so the last list takes
    /// rows 909-1009.
    /// </summary>
    public List<ResearchInfo> researchList1 = new List<ResearchInfo>();
    public List<ResearchInfo> researchList2 = new List<ResearchInfo>();
    public List<ResearchInfo> researchList3 = new List<ResearchInfo>();
    public List<ResearchInfo> researchList4 = new List<ResearchInfo>();
    public List<ResearchInfo> researchList5 = new List<ResearchInfo>();
    public List<ResearchInfo> researchList6 = new List<ResearchInfo>();
    public List<ResearchInfo> researchList7 = new List<ResearchInfo>();
    public List<ResearchInfo> researchList8 = new List<ResearchInfo>();
    public List<ResearchInfo> researchList9 = new List<ResearchInfo>();
    public List<ResearchInfo> researchList10 = new List<ResearchInfo>();
    /// <summary>
    /// Keys 0-9 map to researchList1-10, sharing the same list objects.
    /// </summary>
    public Dictionary<int, List<ResearchInfo>> researchDic = new Dictionary<int, List<ResearchInfo>>();
    /// <summary>
    /// Ten zeros after SetListInfo, one per researchDic key.
    /// </summary>
    public List<int> researchLevelList = new List<int>();

    /// <summary>
    /// Five travel groups of 101 rows each, covering rows 0-504 of the travel table.
    /// </summary>
    public List<ResearchTravelInfo> researchTravelList1 = new List<ResearchTravelInfo>();
    public List<ResearchTravelInfo> researchTravelList2 = new List<ResearchTravelInfo>();
    public List<ResearchTravelInfo> researchTravelList3 = new List<ResearchTravelInfo>();
    public List<ResearchTravelInfo> researchTravelList4 = new List<ResearchTravelInfo>();
    public List<ResearchTravelInfo> researchTravelList5 = new List<ResearchTravelInfo>();
    /// <summary>
    /// Keys 0-4 map to researchTravelList1-5, sharing the same list objects.
    /// </summary>
    public Dictionary<int, List<ResearchTravelInfo>> researchTravelDic = new Dictionary<int, List<ResearchTravelInfo>>();
    /// <summary>
    /// Five zeros after SetListInfo, one per researchTravelDic key.
    /// </summary>
    public List<int> researchTravelLevelList = new List<int>();

    /// <summary>
    /// Receives 30 new default TouristInfo objects in SetListInfo rather than table rows.
    /// </summary>
    public List<TouristInfo> touristList = new List<TouristInfo>();

    /// <summary>
    /// Bridge rows in table order, one per key.
    /// </summary>
    public List<BuildBridgeInfo> buildBridgeInfoList = new List<BuildBridgeInfo>();
    /// <summary>
    /// Ten build groups split like research: 101 rows per list, rows 0-1009.
    /// </summary>
    public List<BuildInfo> buildList1 = new List<BuildInfo>();
    public List<BuildInfo> buildList2 = new List<BuildInfo>();
    public List<BuildInfo> buildList3 = new List<BuildInfo>();
    public List<BuildInfo> buildList4 = new List<BuildInfo>();
    public List<BuildInfo> buildList5 = new List<BuildInfo>();
    public List<BuildInfo> buildList6 = new List<BuildInfo>();
    public List<BuildInfo> buildList7 = new List<BuildInfo>();
    public List<BuildInfo> buildList8 = new List<BuildInfo>();
    public List<BuildInfo> buildList9 = new List<BuildInfo>();
    public List<BuildInfo> buildList10 = new List<BuildInfo>();
    /// <summary>
    /// Keys 0-9 map to buildList1-10. Unlike the other grouped data, build has no matching level
    /// list here.
    /// </summary>
    public Dictionary<int, List<BuildInfo>> buildDic = new Dictionary<int, List<BuildInfo>>();

    /// <summary>
    /// Forty-six default BuildInfo objects added by SetListInfo, independent of the build table's
    /// size.
    /// </summary>
    public List<BuildInfo> buildSlotDataList = new List<BuildInfo>();

    /// <summary>
    /// Highway rows in table order.
    /// </summary>
    public List<BuildHighWayInfo> buildHighWayInfoList = new List<BuildHighWayInfo>();

    /// <summary>
    /// Stock rows in table order.
    /// </summary>
    public List<StockInfo> stockInfoList = new List<StockInfo>();

    /// <summary>
    /// Place-buy rows in table order.
    /// </summary>
    public List<PlaceBuyInfo> placeBuyList = new List<PlaceBuyInfo>();

    /// <summary>
    /// Place 1 groups: eight lists of 101 rows each, covering rows 0-807. Each of the nine places
    /// below uses this same layout with its own table.
    /// </summary>
    public List<PlaceInfo> place_1_1_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_1_2_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_1_3_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_1_4_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_1_5_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_1_6_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_1_7_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_1_8_List = new List<PlaceInfo>();
    /// <summary>
    /// Keys 0-7 map to place_1_1_List through place_1_8_List, sharing the same list objects.
    /// </summary>
    public Dictionary<int, List<PlaceInfo>> place_1_Dic = new Dictionary<int, List<PlaceInfo>>();
    /// <summary>
    /// Eight zeros after SetListInfo, one per place_1_Dic key.
    /// </summary>
    public List<int> place_1_LevelList = new List<int>();

    /// <summary>
    /// Same eight-group layout, filled from the place 2 table.
    /// </summary>
    public List<PlaceInfo> place_2_1_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_2_2_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_2_3_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_2_4_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_2_5_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_2_6_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_2_7_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_2_8_List = new List<PlaceInfo>();
    public Dictionary<int, List<PlaceInfo>> place_2_Dic = new Dictionary<int, List<PlaceInfo>>();
    public List<int> place_2_LevelList = new List<int>();

    /// <summary>
    /// Same eight-group layout, filled from the place 3 table.
    /// </summary>
    public List<PlaceInfo> place_3_1_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_3_2_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_3_3_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_3_4_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_3_5_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_3_6_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_3_7_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_3_8_List = new List<PlaceInfo>();
    public Dictionary<int, List<PlaceInfo>> place_3_Dic = new Dictionary<int, List<PlaceInfo>>();
    public List<int> place_3_LevelList = new List<int>();

    /// <summary>
    /// Same eight-group layout, filled from the place 4 table.
    /// </summary>
    public List<PlaceInfo> place_4_1_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_4_2_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_4_3_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_4_4_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_4_5_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_4_6_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_4_7_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_4_8_List = new List<PlaceInfo>();
    public Dictionary<int, List<PlaceInfo>> place_4_Dic = new Dictionary<int, List<PlaceInfo>>();
    public List<int> place_4_LevelList = new List<int>();

    /// <summary>
    /// Same eight-group layout, filled from the place 5 table.
    /// </summary>
    public List<PlaceInfo> place_5_1_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_5_2_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_5_3_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_5_4_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_5_5_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_5_6_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_5_7_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_5_8_List = new List<PlaceInfo>();
    public Dictionary<int, List<PlaceInfo>> place_5_Dic = new Dictionary<int, List<PlaceInfo>>();
    public List<int> place_5_LevelList = new List<int>();

    /// <summary>
    /// Same eight-group layout, filled from the place 6 table.
    /// </summary>
    public List<PlaceInfo> place_6_1_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_6_2_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_6_3_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_6_4_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_6_5_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_6_6_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_6_7_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_6_8_List = new List<PlaceInfo>();
    public Dictionary<int, List<PlaceInfo>> place_6_Dic = new Dictionary<int, List<PlaceInfo>>();
    public List<int> place_6_LevelList = new List<int>();

    /// <summary>
    /// Same eight-group layout, filled from the place 7 table.
    /// </summary>
    public List<PlaceInfo> place_7_1_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_7_2_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_7_3_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_7_4_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_7_5_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_7_6_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_7_7_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_7_8_List = new List<PlaceInfo>();
    public Dictionary<int, List<PlaceInfo>> place_7_Dic = new Dictionary<int, List<PlaceInfo>>();
    public List<int> place_7_LevelList = new List<int>();

    /// <summary>
    /// Same eight-group layout, filled from the place 8 table.
    /// </summary>
    public List<PlaceInfo> place_8_1_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_8_2_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_8_3_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_8_4_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_8_5_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_8_6_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_8_7_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_8_8_List = new List<PlaceInfo>();
    public Dictionary<int, List<PlaceInfo>> place_8_Dic = new Dictionary<int, List<PlaceInfo>>();
    public List<int> place_8_LevelList = new List<int>();

    /// <summary>
    /// Same eight-group layout, filled from the place 9 table.
    /// </summary>
    public List<PlaceInfo> place_9_1_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_9_2_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_9_3_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_9_4_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_9_5_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_9_6_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_9_7_List = new List<PlaceInfo>();
    public List<PlaceInfo> place_9_8_List = new List<PlaceInfo>();
    public Dictionary<int, List<PlaceInfo>> place_9_Dic = new Dictionary<int, List<PlaceInfo>>();
    public List<int> place_9_LevelList = new List<int>();

    /// <summary>
    /// Twenty flags, all false after SetListInfo; the count is fixed in code and not taken from any
    /// table.
    /// </summary>
    public List<bool> cooponFlagList = new List<bool>();

    /// <summary>
    /// Pop-up event rows in table order.
    /// </summary>
    public List<PopUpEventInfo> popUpEventList = new List<PopUpEventInfo>();

    /// <summary>
    /// Holds the planet table's own row objects, so a field written through this list changes the
    /// table entry too.
    /// </summary>
    public List<PlanetInfo> planetInfoList = new List<PlanetInfo>();
    /// <summary>
    /// Holds separate PlanetInfo objects with twelve fields copied from each planet row. Setting a
    /// field on an entry here leaves the table rows and planetInfoList unchanged.
    /// </summary>
    public List<PlanetInfo> tempPlanetInfoList = new List<PlanetInfo>();

    /// <summary>
    /// Drone production table, read by SetListInfo like the other table fields and split into the
    /// four groups below.
    /// </summary>
    [HideInInspector]
    public ProductionDronData productionDronData;
    public List<ProductionDronInfo> productionDronList1 = new List<ProductionDronInfo>();
    public List<ProductionDronInfo> productionDronList2 = new List<ProductionDronInfo>();
    public List<ProductionDronInfo> productionDronList3 = new List<ProductionDronInfo>();
    public List<ProductionDronInfo> productionDronList4 = new List<ProductionDronInfo>();
    /// <summary>
    /// Keys 0-3 map to productionDronList1-4, sharing the same list objects.
    /// </summary>
    public Dictionary<int, List<ProductionDronInfo>> productionDronDic = new Dictionary<int, List<ProductionDronInfo>>();
    /// <summary>
    /// Four zeros after SetListInfo, one per drone group.
    /// </summary>
    public List<int> productionDronLevelList = new List<int>();

    /// <summary>
    /// Scene components reached through Instance. In this class only exp and resourceChk are
    /// called, both from Update, so they must be set before those keys are pressed.
    /// </summary>
    [HideInInspector]
    public Exp exp;
    [HideInInspector]
    public ResourceChk resourceChk;
    [HideInInspector]
    public CreateWaterChk createWaterChk;
    [HideInInspector]
    public CreateElecChk createElecChk;
    [HideInInspector]
    public CreateDiaRuby createDiaRuby;
    [HideInInspector]
    public MainPopAction mainPopAction;
    [HideInInspector]
    public ProductionPopManager productionPopManager;
    [HideInInspector]
    public ResearchPopManager researchPopManager;
    [HideInInspector]
    public WalkHumanManager walkHumanManager;
    [HideInInspector]
    public WalkHumanSkillUPPop walkHumanSkillUPPop;
    [HideInInspector]
    public MTOManager mtoManager;
    [HideInInspector]
    public MTOPop mtoPop;
    [HideInInspector]
    public SubPopManager subPopManager;
    [HideInInspector]
    public BuildManager buildManager;
    [HideInInspector]
    public BuildHighWayData buildHighWayData;
    [HideInInspector]
    public BuildBankPop buildBankPop;
    [HideInInspector]
    public BuildStockPop buildStockPop;
    [HideInInspector]
    public BuildHighWayAction buildHighWayAction;
    [HideInInspector]
    public PlaceManager placeManager;
    [HideInInspector]
    public SoundManager soundManager;
    [HideInInspector]
    public TutorialManager tutorialManager;
    [HideInInspector]
    public AdsManager adsManager;
    [HideInInspector]
    public AdMobManager adMobManager;
    [HideInInspector]
    public WaterSellerManager waterSellerManager;
    [HideInInspector]
    public CooponManager cooponManager;
    [HideInInspector]
    public PauseManager pauseManager;
    [HideInInspector]
    public PopUpEventManager popUpEventManager;
    [HideInInspector]
    public PlanetManager planetManager;
    [HideInInspector]
    public ProductionDronManager productionDronManager;
    [HideInInspector]
    public RandomRubyMachineManager randomRubyMachineManager;
    [HideInInspector]
    public ResearchTravelManager researchTravelManager;

    public int buildBridgeLevel;
    public int highWayLevel;

    /// <summary>
    /// Network error panel that Awake activates when no connection is reported. It must be assigned
    /// for that branch to run without error.
    /// </summary>
    public GameObject PanelNetWarkChk;

    /// <summary>
    /// Set unconditionally in Awake, so if more than one GameManager wakes, the last one to run
    /// keeps the slot.
    /// </summary>
    private static GameManager instance;
    /// <summary>
    /// 인스턴스에 접근하기 위한 프로퍼티
    /// 값을 읽을 뿐, 변경은 못하도록 get 접근자만 구현한다.
    /// </summary>
    /// 

    public static GameManager Instance
    {
        // Both branches return the stored field, which is null until some GameManager's Awake has
        // run. Callers in other Awake methods can therefore see null, depending on script
        // execution order.
        get
        {
            if (instance == null)
            {
                return instance;
            }   
            return instance;
        }
    }

    /// <summary>
    /// Startup order: publish the singleton, check reachability, then load tables, build lists,
    /// apply the save and start the autosave timer.
    /// </summary>
    private void Awake()
    {

        // Assigned first because GameDataLoad and SetListInfo read every table and state object
        // through instance rather than this.
        instance = this;

        // With no reachable network the whole load is skipped. Tables, lists, saved data and the
        // autosave coroutine all stay untouched, and the lists remain empty.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("네트워크 연결 안됨");
            PanelNetWarkChk.SetActive(true); // 네트워크 에러 창
        }
        else
        {
            // Tables must load before GameDataLoad, because SetListInfo sizes every list from the
            // table counts.
            GameTextLoad();
            GameDataLoad();

            // Started by its name string, so renaming the coroutine method requires changing this
            // string too.
            StartCoroutine("GameSaveAutoCoru");
        }
    }

    /// <summary>
    /// Asks each table component on DataManager to load. The calls run in the listed order, and an
    /// exception from one stops the rest.
    /// </summary>
    public void GameTextLoad()
    {
        DataManager.GetComponent<TextData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<WalkHumanData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<ProductionData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<ResearchData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<BuildBridgeData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<BuildData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<BuildHighWayData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<StockData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<PlaceBuyData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<Place1Data>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<Place2Data>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<Place3Data>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<Place4Data>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<Place5Data>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<Place6Data>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<Place7Data>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<Place8Data>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<Place9Data>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<PopUpEventData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<PlanetData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<ProductionDronData>().LoadTableFormAssetsFolder();
        DataManager.GetComponent<ResearchTravelData>().LoadTableFormAssetsFolder();
    }

    /// <summary>
    /// Builds runtime state in a fixed order: find the save component, build all lists at their
    /// base sizes, overlay saved data, then seed a fresh game.
    /// </summary>
    public void GameDataLoad()
    {
        // Must come before GameLoad, which calls through this field.
        gameSaveLoad = this.gameObject.GetComponent<GameSaveLoad>();

        // Lists are created before loading, so GameLoad runs against collections that already have
        // their sizes and dictionary keys.
        SetListInfo();

        GameLoad();

        // Checked after GameLoad, so the value read is whatever the load left in gameInfo. When
        // firstSet is still false, the first production group is set to level 1.
        if (!instance.gameInfo.firstSet)
        {
            // Index 0 always exists, because SetListInfo adds exactly nine production levels, one
            // per fixed dictionary key, even when the table is empty.
            instance.productionLevelList[0] = 1;
        }
    }

    /// <summary>
    /// Copies table rows into the runtime lists. Every loop looks rows up by the decimal strings
    /// "0" up to Count-1, so each table's keys must run consecutively from zero. The method appends
    /// to lists and adds fixed dictionary keys, so it must run once per instance; a second call
    /// fails on the first duplicate key after the walk-human list has already doubled.
    /// </summary>
    public void SetListInfo()
    {
        for (int i = 0; i < instance.walkHumanData.table.Count; i++)
        {
            // Index i in walkHumanInfoList holds row "i".
            walkHumanInfoList.Add(instance.walkHumanData.table[i.ToString()]);
        }
        // Splits production rows into groups of 101: row i lands in list (i / 101) + 1 at position
        // i mod 101. For example, row 150 goes to productionList2 at position 49, and row 202
        // starts productionList3.
        for (int i = 0; i < instance.productionData.table.Count; i++)
        {
            if (i < 101)
            {
                productionList1.Add(instance.productionData.table[i.ToString()]); 
            }
            else if (i < 202)
            {
                productionList2.Add(instance.productionData.table[i.ToString()]);
            }
            else if (i < 303)
            {
                productionList3.Add(instance.productionData.table[i.ToString()]);
            }
            else if (i < 404)
            {
                productionList4.Add(instance.productionData.table[i.ToString()]);
            }
            else if (i < 505)
            {
                productionList5.Add(instance.productionData.table[i.ToString()]);
            }
            else if (i < 606)
            {
                productionList6.Add(instance.productionData.table[i.ToString()]);
            }
            else if (i < 707)
            {
                productionList7.Add(instance.productionData.table[i.ToString()]);
            }
            else if (i < 808)
            {
                productionList8.Add(instance.productionData.table[i.ToString()]);
            }
            else if (i < 909)
            {
                // Rows at 909 or above match no branch and are left out of every list.
                productionList9.Add(instance.productionData.table[i.ToString()]);
            }
        }
        // All nine keys are added even when the table is short, so an empty list can sit under a
        // key.
        productionDic.Add(0, productionList1);
        productionDic.Add(1, productionList2);
        productionDic.Add(2, productionList3);
        productionDic.Add(3, productionList4);
        productionDic.Add(4, productionList5);
        productionDic.Add(5, productionList6);
        productionDic.Add(6, productionList7);
        productionDic.Add(7, productionList8);
        productionDic.Add(8, productionList9);

        // productionDic always has nine keys at this point, so this adds nine zeros.
        for (int i = 0; i < productionDic.Count; i++)
        {
            productionLevelList.Add(0);
        }

        //프로덕션 드론 초기화
        for (int i = 0; i < instance.productionDronData.table.Count; i++)
        {
            // Same 101-row split with only four groups. Rows 0-403 are kept, and any later row is
            // skipped.
            if (i < 101)
            {
                productionDronList1.Add(instance.productionDronData.table[i.ToString()]);
            }
            else if (i < 202)
            {
                productionDronList2.Add(instance.productionDronData.table[i.ToString()]);
            }
            else if (i < 303)
            {
                productionDronList3.Add(instance.productionDronData.table[i.ToString()]);
            }
            else if (i < 404)
            {
                productionDronList4.Add(instance.productionDronData.table[i.ToString()]);
            }
        }
        // All four keys are added whatever the drone table's size.
        productionDronDic.Add(0, productionDronList1);
        productionDronDic.Add(1, productionDronList2);
        productionDronDic.Add(2, productionDronList3);
        productionDronDic.Add(3, productionDronList4);

        // Adds four zeros, one per drone group.
        for (int i = 0; i < productionDronDic.Count; i++)
        {
            productionDronLevelList.Add(0);
        }
        //프로덕션 드론 초기화 끝

        for (int i = 0; i < instance.researchData.table.Count; i++)
        {
            // Research uses ten groups. Row 1009 is the last one kept, landing at position 100 of
            // researchList10.
            if (i < 101)
            {
                researchList1.Add(instance.researchData.table[i.ToString()]);               
            }
            else if(i < 202)
            {
                researchList2.Add(instance.researchData.table[i.ToString()]);
            }
            else if(i < 303)
            {
                researchList3.Add(instance.researchData.table[i.ToString()]);
            }
            else if(i < 404)
            {
                researchList4.Add(instance.researchData.table[i.ToString()]);
            }
            else if(i < 505)
            {
                researchList5.Add(instance.researchData.table[i.ToString()]);
            }
            else if (i < 606)
            {
                researchList6.Add(instance.researchData.table[i.ToString()]);
            }
            else if (i < 707)
            {
                researchList7.Add(instance.researchData.table[i.ToString()]);
            }
            else if (i < 808)
            {
                researchList8.Add(instance.researchData.table[i.ToString()]);
            }
            else if (i < 909)
            {
                researchList9.Add(instance.researchData.table[i.ToString()]);
            }
            else if (i < 1010)
            {
                researchList10.Add(instance.researchData.table[i.ToString()]);
            }
        }
        // Keys 0-9 are always added, so researchLevelList always gets ten entries.
        researchDic.Add(0, researchList1);
        researchDic.Add(1, researchList2);
        researchDic.Add(2, researchList3);
        researchDic.Add(3, researchList4);
        researchDic.Add(4, researchList5);
        researchDic.Add(5, researchList6);
        researchDic.Add(6, researchList7);
        researchDic.Add(7, researchList8);
        researchDic.Add(8, researchList9);
        researchDic.Add(9, researchList10);

        for (int i = 0; i < researchDic.Count; i++)
        {
            researchLevelList.Add(0);
        }

        //여행 초기화
        for (int i = 0; i < instance.researchTravelData.table.Count; i++)
        {
            // Travel rows go into five groups covering rows 0-504. For example, row 404 opens
            // researchTravelList5 at position 0.
            if (i < 101)
            {
                researchTravelList1.Add(instance.researchTravelData.table[i.ToString()]);
            }
            else if (i < 202)
            {
                researchTravelList2.Add(instance.researchTravelData.table[i.ToString()]);
            }
            else if (i < 303)
            {
                researchTravelList3.Add(instance.researchTravelData.table[i.ToString()]);
            }
            else if (i < 404)
            {
                researchTravelList4.Add(instance.researchTravelData.table[i.ToString()]);
            }
            else if (i < 505)
            {
                researchTravelList5.Add(instance.researchTravelData.table[i.ToString()]);
            }
        }
        // All five keys are added even if some travel lists stay empty.
        researchTravelDic.Add(0, researchTravelList1);
        researchTravelDic.Add(1, researchTravelList2);
        researchTravelDic.Add(2, researchTravelList3);
        researchTravelDic.Add(3, researchTravelList4);
        researchTravelDic.Add(4, researchTravelList5);

        // Adds five zeros, one per travel group.
        for (int i = 0; i < researchTravelDic.Count; i++)
        {
            researchTravelLevelList.Add(0);
        }
        //여행 초기화 끝

        for (int i = 0; i < 30; i++)
        {
            // Each pass creates a fresh TouristInfo, so the thirty entries are separate objects.
            TouristInfo touristInfo = new TouristInfo();
            touristList.Add(touristInfo);
        }

        // Appends bridge rows in order, so a list index equals the row key number.
        for (int i = 0; i < instance.buildBridgeData.table.Count; i++)
        {
            buildBridgeInfoList.Add(instance.buildBridgeData.table[i.ToString()]);
        }

        // Ten build groups. For example, row 505 opens buildList6, and rows past 1009 are skipped.
        for (int i = 0; i < instance.buildData.table.Count; i++)
        {
            if (i < 101)
            {
                buildList1.Add(instance.buildData.table[i.ToString()]);
            }
            else if (i < 202)
            {
                buildList2.Add(instance.buildData.table[i.ToString()]);
            }
            else if (i < 303)
            {
                buildList3.Add(instance.buildData.table[i.ToString()]);
            }
            else if (i < 404)
            {
                buildList4.Add(instance.buildData.table[i.ToString()]);
            }
            else if (i < 505)
            {
                buildList5.Add(instance.buildData.table[i.ToString()]);
            }
            else if (i < 606)
            {
                buildList6.Add(instance.buildData.table[i.ToString()]);
            }
            else if (i < 707)
            {
                buildList7.Add(instance.buildData.table[i.ToString()]);
            }
            else if (i < 808)
            {
                buildList8.Add(instance.buildData.table[i.ToString()]);
            }
            else if (i < 909)
            {
                buildList9.Add(instance.buildData.table[i.ToString()]);
            }
            else if (i < 1010)
            {
                buildList10.Add(instance.buildData.table[i.ToString()]);
            }
        }
        // Keys 0-9 are always added, matching the ten build lists.
        buildDic.Add(0, buildList1);
        buildDic.Add(1, buildList2);
        buildDic.Add(2, buildList3);
        buildDic.Add(3, buildList4);
        buildDic.Add(4, buildList5);
        buildDic.Add(5, buildList6);
        buildDic.Add(6, buildList7);
        buildDic.Add(7, buildList8);
        buildDic.Add(8, buildList9);
        buildDic.Add(9, buildList10);

        // Forty-six default slots, created separately on each pass and unrelated to the build
        // table's size.
        for(int i = 0; i < 46; i++)
        {
            BuildInfo buildInfo = new BuildInfo();
            buildSlotDataList.Add(buildInfo);
        }

        // Highway rows in order; list index equals row key number.
        for(int i = 0; i < instance.buildHighWayData.table.Count; i++)
        {
            buildHighWayInfoList.Add(instance.buildHighWayData.table[i.ToString()]);
        }

        // Stock rows in order; list index equals row key number.
        for (int i = 0; i < instance.stockData.table.Count; i++)
        {
            stockInfoList.Add(instance.stockData.table[i.ToString()]);
        }

        // Place-buy rows in order; list index equals row key number.
        for (int i = 0; i < instance.placeBuyData.table.Count; i++)
        {
            placeBuyList.Add(instance.placeBuyData.table[i.ToString()]);
        }

        // Eight groups per place keep rows 0-807, so row 808 and later are skipped. The same split
        // repeats for places 2 to 9 below.
        for (int i = 0; i < instance.place1Data.table.Count; i++)
        {
            if (i < 101)
            {
                place_1_1_List.Add(instance.place1Data.table[i.ToString()]);
            }
            else if (i < 202)
            {
                place_1_2_List.Add(instance.place1Data.table[i.ToString()]);
            }
            else if (i < 303)
            {
                place_1_3_List.Add(instance.place1Data.table[i.ToString()]);
            }
            else if (i < 404)
            {
                place_1_4_List.Add(instance.place1Data.table[i.ToString()]);
            }
            else if (i < 505)
            {
                place_1_5_List.Add(instance.place1Data.table[i.ToString()]);
            }
            else if (i < 606)
            {
                place_1_6_List.Add(instance.place1Data.table[i.ToString()]);
            }
            else if (i < 707)
            {
                place_1_7_List.Add(instance.place1Data.table[i.ToString()]);
            }
            else if (i < 808)
            {
                place_1_8_List.Add(instance.place1Data.table[i.ToString()]);
            }
        }
        // Keys 0-7 are always added, even when the place table has fewer than eight groups of
        // rows.
        place_1_Dic.Add(0, place_1_1_List);
        place_1_Dic.Add(1, place_1_2_List);
        place_1_Dic.Add(2, place_1_3_List);
        place_1_Dic.Add(3, place_1_4_List);
        place_1_Dic.Add(4, place_1_5_List);
        place_1_Dic.Add(5, place_1_6_List);
        place_1_Dic.Add(6, place_1_7_List);
        place_1_Dic.Add(7, place_1_8_List);
        // Adds eight zeros, one per place_1_Dic key; every other place gets eight the same way.
        for (int i = 0; i < place_1_Dic.Count; i++)
        {
            place_1_LevelList.Add(0);
        }

        // Place 2 table, same eight-group split and row limits as place 1.
        for (int i = 0; i < instance.place2Data.table.Count; i++)
        {
            if (i < 101)
            {
                place_2_1_List.Add(instance.place2Data.table[i.ToString()]);
            }
            else if (i < 202)
            {
                place_2_2_List.Add(instance.place2Data.table[i.ToString()]);
            }
            else if (i < 303)
            {
                place_2_3_List.Add(instance.place2Data.table[i.ToString()]);
            }
            else if (i < 404)
            {
                place_2_4_List.Add(instance.place2Data.table[i.ToString()]);
            }
            else if (i < 505)
            {
                place_2_5_List.Add(instance.place2Data.table[i.ToString()]);
            }
            else if (i < 606)
            {
                place_2_6_List.Add(instance.place2Data.table[i.ToString()]);
            }
            else if (i < 707)
            {
                place_2_7_List.Add(instance.place2Data.table[i.ToString()]);
            }
            else if (i < 808)
            {
                place_2_8_List.Add(instance.place2Data.table[i.ToString()]);
            }
        }
        // Keys 0-7 for place 2, sharing the list objects.
        place_2_Dic.Add(0, place_2_1_List);
        place_2_Dic.Add(1, place_2_2_List);
        place_2_Dic.Add(2, place_2_3_List);
        place_2_Dic.Add(3, place_2_4_List);
        place_2_Dic.Add(4, place_2_5_List);
        place_2_Dic.Add(5, place_2_6_List);
        place_2_Dic.Add(6, place_2_7_List);
        place_2_Dic.Add(7, place_2_8_List);
        for (int i = 0; i < place_2_Dic.Count; i++)
        {
            place_2_LevelList.Add(0);
        }

        // Place 3 table, same eight-group split.
        for (int i = 0; i < instance.place3Data.table.Count; i++)
        {
            if (i < 101)
            {
                place_3_1_List.Add(instance.place3Data.table[i.ToString()]);
            }
            else if (i < 202)
            {
                place_3_2_List.Add(instance.place3Data.table[i.ToString()]);
            }
            else if (i < 303)
            {
                place_3_3_List.Add(instance.place3Data.table[i.ToString()]);
            }
            else if (i < 404)
            {
                place_3_4_List.Add(instance.place3Data.table[i.ToString()]);
            }
            else if (i < 505)
            {
                place_3_5_List.Add(instance.place3Data.table[i.ToString()]);
            }
            else if (i < 606)
            {
                place_3_6_List.Add(instance.place3Data.table[i.ToString()]);
            }
            else if (i < 707)
            {
                place_3_7_List.Add(instance.place3Data.table[i.ToString()]);
            }
            else if (i < 808)
            {
                place_3_8_List.Add(instance.place3Data.table[i.ToString()]);
            }
        }
        place_3_Dic.Add(0, place_3_1_List);
        place_3_Dic.Add(1, place_3_2_List);
        place_3_Dic.Add(2, place_3_3_List);
        place_3_Dic.Add(3, place_3_4_List);
        place_3_Dic.Add(4, place_3_5_List);
        place_3_Dic.Add(5, place_3_6_List);
        place_3_Dic.Add(6, place_3_7_List);
        place_3_Dic.Add(7, place_3_8_List);
        for (int i = 0; i < place_3_Dic.Count; i++)
        {
            place_3_LevelList.Add(0);
        }

        // Place 4 table, same eight-group split.
        for (int i = 0; i < instance.place4Data.table.Count; i++)
        {
            if (i < 101)
            {
                place_4_1_List.Add(instance.place4Data.table[i.ToString()]);
            }
            else if (i < 202)
            {
                place_4_2_List.Add(instance.place4Data.table[i.ToString()]);
            }
            else if (i < 303)
            {
                place_4_3_List.Add(instance.place4Data.table[i.ToString()]);
            }
            else if (i < 404)
            {
                place_4_4_List.Add(instance.place4Data.table[i.ToString()]);
            }
            else if (i < 505)
            {
                place_4_5_List.Add(instance.place4Data.table[i.ToString()]);
            }
            else if (i < 606)
            {
                place_4_6_List.Add(instance.place4Data.table[i.ToString()]);
            }
            else if (i < 707)
            {
                place_4_7_List.Add(instance.place4Data.table[i.ToString()]);
            }
            else if (i < 808)
            {
                place_4_8_List.Add(instance.place4Data.table[i.ToString()]);
            }
        }
        place_4_Dic.Add(0, place_4_1_List);
        place_4_Dic.Add(1, place_4_2_List);
        place_4_Dic.Add(2, place_4_3_List);
        place_4_Dic.Add(3, place_4_4_List);
        place_4_Dic.Add(4, place_4_5_List);
        place_4_Dic.Add(5, place_4_6_List);
        place_4_Dic.Add(6, place_4_7_List);
        place_4_Dic.Add(7, place_4_8_List);
        for (int i = 0; i < place_4_Dic.Count; i++)
        {
            place_4_LevelList.Add(0);
        }

        // Place 5 table, same eight-group split.
        for (int i = 0; i < instance.place5Data.table.Count; i++)
        {
            if (i < 101)
            {
                place_5_1_List.Add(instance.place5Data.table[i.ToString()]);
            }
            else if (i < 202)
            {
                place_5_2_List.Add(instance.place5Data.table[i.ToString()]);
            }
            else if (i < 303)
            {
                place_5_3_List.Add(instance.place5Data.table[i.ToString()]);
            }
            else if (i < 404)
            {
                place_5_4_List.Add(instance.place5Data.table[i.ToString()]);
            }
            else if (i < 505)
            {
                place_5_5_List.Add(instance.place5Data.table[i.ToString()]);
            }
            else if (i < 606)
            {
                place_5_6_List.Add(instance.place5Data.table[i.ToString()]);
            }
            else if (i < 707)
            {
                place_5_7_List.Add(instance.place5Data.table[i.ToString()]);
            }
            else if (i < 808)
            {
                place_5_8_List.Add(instance.place5Data.table[i.ToString()]);
            }
        }
        place_5_Dic.Add(0, place_5_1_List);
        place_5_Dic.Add(1, place_5_2_List);
        place_5_Dic.Add(2, place_5_3_List);
        place_5_Dic.Add(3, place_5_4_List);
        place_5_Dic.Add(4, place_5_5_List);
        place_5_Dic.Add(5, place_5_6_List);
        place_5_Dic.Add(6, place_5_7_List);
        place_5_Dic.Add(7, place_5_8_List);
        for (int i = 0; i < place_5_Dic.Count; i++)
        {
            place_5_LevelList.Add(0);
        }

        // Place 6 table, same eight-group split.
        for (int i = 0; i < instance.place6Data.table.Count; i++)
        {
            if (i < 101)
            {
                place_6_1_List.Add(instance.place6Data.table[i.ToString()]);
            }
            else if (i < 202)
            {
                place_6_2_List.Add(instance.place6Data.table[i.ToString()]);
            }
            else if (i < 303)
            {
                place_6_3_List.Add(instance.place6Data.table[i.ToString()]);
            }
            else if (i < 404)
            {
                place_6_4_List.Add(instance.place6Data.table[i.ToString()]);
            }
            else if (i < 505)
            {
                place_6_5_List.Add(instance.place6Data.table[i.ToString()]);
            }
            else if (i < 606)
            {
                place_6_6_List.Add(instance.place6Data.table[i.ToString()]);
            }
            else if (i < 707)
            {
                place_6_7_List.Add(instance.place6Data.table[i.ToString()]);
            }
            else if (i < 808)
            {
                place_6_8_List.Add(instance.place6Data.table[i.ToString()]);
            }
        }
        place_6_Dic.Add(0, place_6_1_List);
        place_6_Dic.Add(1, place_6_2_List);
        place_6_Dic.Add(2, place_6_3_List);
        place_6_Dic.Add(3, place_6_4_List);
        place_6_Dic.Add(4, place_6_5_List);
        place_6_Dic.Add(5, place_6_6_List);
        place_6_Dic.Add(6, place_6_7_List);
        place_6_Dic.Add(7, place_6_8_List);
        for (int i = 0; i < place_6_Dic.Count; i++)
        {
            place_6_LevelList.Add(0);
        }

        // Place 7 table, same eight-group split.
        for (int i = 0; i < instance.place7Data.table.Count; i++)
        {
            if (i < 101)
            {
                place_7_1_List.Add(instance.place7Data.table[i.ToString()]);
            }
            else if (i < 202)
            {
                place_7_2_List.Add(instance.place7Data.table[i.ToString()]);
            }
            else if (i < 303)
            {
                place_7_3_List.Add(instance.place7Data.table[i.ToString()]);
            }
            else if (i < 404)
            {
                place_7_4_List.Add(instance.place7Data.table[i.ToString()]);
            }
            else if (i < 505)
            {
                place_7_5_List.Add(instance.place7Data.table[i.ToString()]);
            }
            else if (i < 606)
            {
                place_7_6_List.Add(instance.place7Data.table[i.ToString()]);
            }
            else if (i < 707)
            {
                place_7_7_List.Add(instance.place7Data.table[i.ToString()]);
            }
            else if (i < 808)
            {
                place_7_8_List.Add(instance.place7Data.table[i.ToString()]);
            }
        }
        place_7_Dic.Add(0, place_7_1_List);
        place_7_Dic.Add(1, place_7_2_List);
        place_7_Dic.Add(2, place_7_3_List);
        place_7_Dic.Add(3, place_7_4_List);
        place_7_Dic.Add(4, place_7_5_List);
        place_7_Dic.Add(5, place_7_6_List);
        place_7_Dic.Add(6, place_7_7_List);
        place_7_Dic.Add(7, place_7_8_List);
        for (int i = 0; i < place_7_Dic.Count; i++)
        {
            place_7_LevelList.Add(0);
        }

        // Place 8 table, same eight-group split.
        for (int i = 0; i < instance.place8Data.table.Count; i++)
        {
            if (i < 101)
            {
                place_8_1_List.Add(instance.place8Data.table[i.ToString()]);
            }
            else if (i < 202)
            {
                place_8_2_List.Add(instance.place8Data.table[i.ToString()]);
            }
            else if (i < 303)
            {
                place_8_3_List.Add(instance.place8Data.table[i.ToString()]);
            }
            else if (i < 404)
            {
                place_8_4_List.Add(instance.place8Data.table[i.ToString()]);
            }
            else if (i < 505)
            {
                place_8_5_List.Add(instance.place8Data.table[i.ToString()]);
            }
            else if (i < 606)
            {
                place_8_6_List.Add(instance.place8Data.table[i.ToString()]);
            }
            else if (i < 707)
            {
                place_8_7_List.Add(instance.place8Data.table[i.ToString()]);
            }
            else if (i < 808)
            {
                place_8_8_List.Add(instance.place8Data.table[i.ToString()]);
            }
        }
        place_8_Dic.Add(0, place_8_1_List);
        place_8_Dic.Add(1, place_8_2_List);
        place_8_Dic.Add(2, place_8_3_List);
        place_8_Dic.Add(3, place_8_4_List);
        place_8_Dic.Add(4, place_8_5_List);
        place_8_Dic.Add(5, place_8_6_List);
        place_8_Dic.Add(6, place_8_7_List);
        place_8_Dic.Add(7, place_8_8_List);
        for (int i = 0; i < place_8_Dic.Count; i++)
        {
            place_8_LevelList.Add(0);
        }

        // Place 9 table, same eight-group split; this is the last grouped table built here.
        for (int i = 0; i < instance.place9Data.table.Count; i++)
        {
            if (i < 101)
            {
                place_9_1_List.Add(instance.place9Data.table[i.ToString()]);
            }
            else if (i < 202)
            {
                place_9_2_List.Add(instance.place9Data.table[i.ToString()]);
            }
            else if (i < 303)
            {
                place_9_3_List.Add(instance.place9Data.table[i.ToString()]);
            }
            else if (i < 404)
            {
                place_9_4_List.Add(instance.place9Data.table[i.ToString()]);
            }
            else if (i < 505)
            {
                place_9_5_List.Add(instance.place9Data.table[i.ToString()]);
            }
            else if (i < 606)
            {
                place_9_6_List.Add(instance.place9Data.table[i.ToString()]);
            }
            else if (i < 707)
            {
                place_9_7_List.Add(instance.place9Data.table[i.ToString()]);
            }
            else if (i < 808)
            {
                place_9_8_List.Add(instance.place9Data.table[i.ToString()]);
            }
        }
        place_9_Dic.Add(0, place_9_1_List);
        place_9_Dic.Add(1, place_9_2_List);
        place_9_Dic.Add(2, place_9_3_List);
        place_9_Dic.Add(3, place_9_4_List);
        place_9_Dic.Add(4, place_9_5_List);
        place_9_Dic.Add(5, place_9_6_List);
        place_9_Dic.Add(6, place_9_7_List);
        place_9_Dic.Add(7, place_9_8_List);
        for (int i = 0; i < place_9_Dic.Count; i++)
        {
            place_9_LevelList.Add(0);
        }

        // Adds twenty false flags; the count is fixed here.
        for(int i = 0; i < 20; i++)
        {
            cooponFlagList.Add(false);
        }
        // Pop-up event rows in order; list index equals row key number.
        for (int i = 0; i < instance.popUpEventData.table.Count; i++)
        {
            popUpEventList.Add(instance.popUpEventData.table[i.ToString()]);
        }

        // The first pass creates one empty PlanetInfo per planet row, so the pass below can index
        // tempPlanetInfoList by row number.
        for(int i = 0; i < instance.planetData.table.Count; i++)
        {
            PlanetInfo planetInfo = new PlanetInfo();
            tempPlanetInfoList.Add(planetInfo);
        }
        for(int i = 0; i < tempPlanetInfoList.Count; i++)
        {
            // Copies field by field from row "i", giving tempPlanetInfoList its own objects. Only
            // these twelve fields are copied; any other PlanetInfo field keeps its default.
            tempPlanetInfoList[i].BuyChk = instance.planetData.table[i.ToString()].BuyChk;
            tempPlanetInfoList[i].BuyPrice = instance.planetData.table[i.ToString()].BuyPrice;
            tempPlanetInfoList[i].forestPer = instance.planetData.table[i.ToString()].forestPer;
            tempPlanetInfoList[i].forestPrice = instance.planetData.table[i.ToString()].forestPrice;
            tempPlanetInfoList[i].groundPer = instance.planetData.table[i.ToString()].groundPer;
            tempPlanetInfoList[i].groundPrice = instance.planetData.table[i.ToString()].groundPrice;
            tempPlanetInfoList[i].myPlanetPrice = instance.planetData.table[i.ToString()].myPlanetPrice;
            tempPlanetInfoList[i].oZonePer = instance.planetData.table[i.ToString()].oZonePer;
            tempPlanetInfoList[i].oZonePrice = instance.planetData.table[i.ToString()].oZonePrice;
            tempPlanetInfoList[i].systemPlanetPrice = instance.planetData.table[i.ToString()].systemPlanetPrice;
            tempPlanetInfoList[i].waterPer = instance.planetData.table[i.ToString()].waterPer;
            tempPlanetInfoList[i].waterPrice = instance.planetData.table[i.ToString()].waterPrice;
        }

        // Stores the table's own row objects, unlike the copies made above.
        for (int i = 0; i < instance.planetData.table.Count; i++)
        {
            planetInfoList.Add(instance.planetData.table[i.ToString()]);
        }
    }

    /// <summary>
    /// Sets the first-save flag, then hands the actual save to GameSaveLoad.
    /// </summary>
    public void GameSave()
    {
        // Set before the call, so the flag is already true when GameSaveLoad.GameSave runs.
        // Nothing in this class resets it to false.
        if(!instance.gameInfo.firstSet)
        {
            instance.gameInfo.firstSet = true;
        }
        instance.gameSaveLoad.GameSave();
    }

    /// <summary>
    /// Saves once, 600 seconds after Awake starts it. It does not loop or restart, so it produces a
    /// single save per start.
    /// </summary>
    IEnumerator GameSaveAutoCoru()    //600초 후 게임 저장
    {
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 this wait does not
        // advance.
        yield return new WaitForSeconds(600);
        GameSave();
    }

    /// <summary>
    /// Hands off to the save component; requires gameSaveLoad, which GameDataLoad sets.
    /// </summary>
    public void GameLoad()
    {
        instance.gameSaveLoad.GameLoad();
    }

    /// <summary>
    /// Polls keys every frame. Each branch changes state directly and, where needed, refreshes the
    /// matching display.
    /// </summary>
    private void Update()
    {
        // Saves immediately, which also sets firstSet.
        if (Input.GetKeyDown(KeyCode.S))
        {
            GameSave();
        }
        // Reloads over the current lists and refreshes the resource display. The lists are not
        // rebuilt first, so the load meets the sizes SetListInfo created.
        if (Input.GetKeyDown(KeyCode.L))
        {
            GameLoad();
            instance.resourceChk.ViewInfo();
        }

        // Adds 5 to nowExp, then asks exp to recheck its bar.
        if (Input.GetKeyDown(KeyCode.E))
        {
            instance.gameInfo.nowExp += 5;
            instance.exp.ExpBarChk();
        }

        if (Input.GetKeyDown(KeyCode.U))    //다이아, 루비 증가
        {
            // The literal is larger than int.MaxValue, so dia must be a type wider than int for
            // this to compile. ruby is set to 10000, not increased.
            instance.gameInfo.dia += 4620000000050;
            instance.gameInfo.ruby = 10000;
            instance.resourceChk.ViewInfo();
        }

        // Sets both values to 0 and refreshes the display.
        if (Input.GetKeyDown(KeyCode.D))    //다이아, 루비 초기화
        {
            instance.gameInfo.dia = 0;
            instance.gameInfo.ruby = 0;
            instance.resourceChk.ViewInfo();
        }
        // Sets gameInfo.taxTimer directly to 298, with no display refresh.
        if (Input.GetKeyDown(KeyCode.A))
        {
            instance.gameInfo.taxTimer = 298;
        }
    }
}
