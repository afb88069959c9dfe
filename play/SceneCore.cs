using UnityEngine;

namespace Play
{
	public static partial class Scene
	{
		/// <summary>GameManager first (its Awake runs before every other script), the DataManager with the 22 loaders, then the core screens.</summary>
		static void BuildCore()
		{
			GameObject gm = Obj("GameManager", null);
			GameManager manager = Add<GameManager>(gm);
			Add<GameSaveLoad>(gm);
			manager.DataManager = Obj("DataManager", null);
			GameObject data = manager.DataManager;
			Add<TextData>(data); Add<WalkHumanData>(data); Add<ProductionData>(data); Add<ResearchData>(data);
			Add<BuildBridgeData>(data); Add<BuildData>(data); Add<BuildHighWayData>(data); Add<StockData>(data);
			Add<PlaceBuyData>(data); Add<Place1Data>(data); Add<Place2Data>(data); Add<Place3Data>(data);
			Add<Place4Data>(data); Add<Place5Data>(data); Add<Place6Data>(data); Add<Place7Data>(data);
			Add<Place8Data>(data); Add<Place9Data>(data); Add<PopUpEventData>(data); Add<PlanetData>(data);
			Add<ProductionDronData>(data); Add<ResearchTravelData>(data);
			manager.PanelNetWarkChk = Art("PanelNetWarkChk", null, false);
			GameObject ui = named["UI"] = Obj("UI Root", null);
			// moving objects (Translate in world units) sit at NGUI's pixel scale, 2/720 world units per pixel
			GameObject stage = named["Stage"] = Obj("Stage", ui);
			stage.transform.localScale = new Vector3(2f / 720, 2f / 720, 2f / 720);
			// the object that carries CreateWaterChk (DirtyWaterSellerPop.PlayManager); the production part adds it
			named["PlayManager"] = Obj("PlayManager", ui);

			// resource bar: four labels, each with the TweenScale its change plays
			ResourceChk bar = Comp<ResourceChk>("ResourceChk", ui);
			bar.LabelDia = CoreLabel("LabelDia", bar.gameObject); bar.TweenDia = bar.LabelDia.GetComponent<TweenScale>();
			bar.LabelRuby = CoreLabel("LabelRuby", bar.gameObject); bar.TweenRuby = bar.LabelRuby.GetComponent<TweenScale>();
			bar.LabelWater = CoreLabel("LabelWater", bar.gameObject); bar.TweenWater = bar.LabelWater.GetComponent<TweenScale>();
			bar.LabelHuman = CoreLabel("LabelHuman", bar.gameObject); bar.TweenHuman = bar.LabelHuman.GetComponent<TweenScale>();

			// experience bar; GooglePlay carries the leaderboard; the level-up popup closes itself (DisableObj)
			Exp exp = Comp<Exp>("Exp", ui);
			exp.GooglePlay = Obj("GooglePlay", exp.gameObject);
			Add<LeaderBoard>(exp.GooglePlay);
			exp.BuildLevelUpPop = Art("BuildLevelUpPop", exp.gameObject, false);
			Add<DisableObj>(exp.BuildLevelUpPop);

			// main menu: five main popups (production, research, build, colony, free rewards), "can afford" markers, the worker zoom button
			MainPopAction menu = Comp<MainPopAction>("MainPopAction", ui);
			foreach (string n in new[] { "PanelProduction", "PanelResearch", "PanelBuild", "PanelPlace", "PanelSupply" })
				menu.mainPopList.Add(named[n] = Obj(n, ui, null, false));
			menu.Btn6_Obj = named["Btn6"] = Obj("Btn6", menu.gameObject);
			Add<WalkHumanSkillUp>(menu.Btn6_Obj);
			BuyChkAction chk = Add<BuyChkAction>(menu.gameObject);
			chk.Label1 = CoreLabel("Label1", menu.gameObject, false, "!").gameObject;
			chk.Label2 = CoreLabel("Label2", menu.gameObject, false, "!").gameObject;
			chk.Label3 = CoreLabel("Label3", menu.gameObject, false, "!").gameObject;

			// sub popups (tag Pop, closed together by SubPopManager; other parts may add theirs under named["PanelPop"]): pause menu with cloud save and Google id, coupons
			SubPopManager sub = Comp<SubPopManager>("SubPopManager", ui);
			sub.PanelPop = named["PanelPop"] = Obj("PanelPop", ui);
			PauseManager pause = Comp<PauseManager>("PauseManager", ui);
			pause.PanelPausePop = Obj("PanelPausePop", sub.PanelPop, "Pop", false);
			Add<CloudSaveLoad>(pause.PanelPausePop);
			Add<GoogleIdUI>(pause.PanelPausePop);
			buttons["PauseManager.DisablePausePop"] = buttons["CooponManager.ActiveObj"] = pause.PanelPausePop;
			CooponManager coupon = Comp<CooponManager>("CooponManager", ui);
			coupon.PanelCooponPop = Obj("PanelCooponPop", sub.PanelPop, "Pop", false);
			coupon.Input = Comp<UIInput>("Input", coupon.PanelCooponPop);
			LabelsUnder(coupon, coupon.PanelCooponPop);
			buttons["CooponManager.InputCodeBtn"] = buttons["CooponManager.DisableObj"] = coupon.PanelCooponPop;

			// ad reward (UnityAds initializes the ad service at start): its labels and the watch button (with the collider the cooldown switches) in the free-rewards popup
			AdsManager ads = Comp<AdsManager>("AdsManager", ui);
			Add<UnityAds>(ads.gameObject);
			ads.ad_Timer = 300;
			ads.SupplyPop = named["PanelSupply"];
			LabelsUnder(ads, ads.SupplyPop);
			ads.ButtonBuyBtnObj = Obj("ButtonBuyBtn", ads.SupplyPop);
			Add<Collider>(ads.ButtonBuyBtnObj);
			buttons["UnityAds.ShowRewardedVideo"] = ads.ButtonBuyBtnObj;

			// random ruby machine: countdown, its button (UnityAds2), the popup (RandomRubyPop) with ActionPop (roll button, falling rubies) and ResultPop
			RandomRubyMachineManager machine = Comp<RandomRubyMachineManager>("RandomRubyMachineManager", ui);
			machine.maxTime = 300;
			machine.randomRubyPopBtn = Obj("randomRubyPopBtn", machine.gameObject, null, false);
			Add<UnityAds2>(machine.randomRubyPopBtn);
			machine.randomRubyPopBtnLabelText = CoreLabel("randomRubyPopBtnLabelText", machine.randomRubyPopBtn);
			machine.randomRubyPopBtnLabel = CoreLabel("randomRubyPopBtnLabel", machine.randomRubyPopBtn);
			machine.TImerObj = Obj("TImerObj", machine.gameObject);
			LabelsUnder(machine, machine.TImerObj);
			machine.RandomRubyMachinePop = Obj("RandomRubyMachinePop", stage, null, false);
			Add<RandomRubyPop>(machine.RandomRubyMachinePop);
			machine.ActionPop = Art("ActionPop", machine.RandomRubyMachinePop);
			for (int i = 0; i < 5; i++) Add<RandomRubyAction>(Art("Ruby" + (i + 1), machine.ActionPop));
			machine.ResultPop = Art("ResultPop", machine.RandomRubyMachinePop, false);
			Add<RollingResultPop>(machine.ResultPop);
			buttons["RollingResultPop.RollBtn"] = machine.ActionPop;
			buttons["RandomRubyMachineManager.DisableRandomRubyPop"] = machine.RandomRubyMachinePop;

			// intro story (SpriteBack is the tap-to-continue button), tips, start-up repairs, frame rate, save effect
			GameIntro intro = Comp<GameIntro>("GameIntro", ui);
			intro.PanelIntro = Obj("PanelIntro", intro.gameObject, null, false);
			intro.SpriteBack = Art("SpriteBack", intro.PanelIntro).GetComponent<UISprite>();
			intro.textLabel = CoreLabel("textLabel", intro.PanelIntro);
			buttons["GameIntro.IntroBackSpriteBtn"] = intro.PanelIntro;
			GameTip tip = Comp<GameTip>("GameTip", ui);
			tip.label = CoreLabel("LabelTip", tip.gameObject, false);
			Add<DisableGameObj>(tip.label.gameObject);
			Comp<UserBug>("UserBug", ui);
			Comp<FPSSetting>("FPSSetting", ui).frame = 60;
			DefaultManager save = Comp<DefaultManager>("DefaultManager", ui);
			save.GameSaveEff = Art("GameSaveEff", save.gameObject, false);
			Add<DisableEff>(save.GameSaveEff);

			// cameras: the main camera and a viewport camera framed by two corner markers
			Add<Camera>(Obj("Main Camera", ui, "MainCamera"));
			UIViewport viewport = Comp<UIViewport>("UIViewport", ui);
			Add<Camera>(viewport.gameObject);
			viewport.topLeft = Obj("TopLeft", viewport.gameObject).transform;
			viewport.topLeft.localPosition = new Vector3(-0.5f, 0.5f, 0);
			viewport.bottomRight = Obj("BottomRight", viewport.gameObject).transform;
			viewport.bottomRight.localPosition = new Vector3(0.5f, -0.5f, 0);

			// news events: the popup's choice buttons (BtnObj) and result with its OK button (ResultObj)
			PopUpEventManager news = Comp<PopUpEventManager>("PopUpEventManager", ui);
			news.PopUpEvent_PopObj = Obj("PopUpEventPop", ui, null, false);
			PopUpEventPop newsPop = Add<PopUpEventPop>(news.PopUpEvent_PopObj);
			newsPop.BtnObj = buttons["PopUpEventPop.YesBtn"] = buttons["PopUpEventPop.NoBtn"] = Obj("BtnObj", newsPop.gameObject, null, false);
			newsPop.ResultObj = buttons["PopUpEventPop.OKBtn"] = Obj("ResultObj", newsPop.gameObject, null, false);
			newsPop.ResultLabelResult = CoreLabel("ResultLabelResult", newsPop.ResultObj);

			// sky decoration: idle objects (Slot) under BackGameObjs, each with a turning "Sprite"
			BackGameObjAction sky = Comp<BackGameObjAction>("BackGameObjAction", ui);
			sky.BackGameObjs = Obj("BackGameObjs", stage);
			for (int i = 0; i < 5; i++) Art("Sprite", Add<BackGameObj>(Obj("BackGameObj" + (i + 1), sky.BackGameObjs, "Slot", false)).gameObject);

			// water seller cart (wheels, its two stop buttons, talk box) and the sell popups
			WaterSellerManager seller = Comp<WaterSellerManager>("WaterSellerManager", ui);
			seller.WaterSellerObj = Obj("WaterSeller", stage, null, false);
			WaterSeller cart = Add<WaterSeller>(seller.WaterSellerObj);
			Add<Animator>(cart.gameObject);
			for (int i = 0; i < 2; i++) cart.WheelList.Add(Art("Wheel" + (i + 1), cart.gameObject));
			cart.CleanWaterBtn = buttons["WaterSeller.ActiveCleanWaterPop"] = Art("CleanWaterBtn", cart.gameObject, false);
			cart.CleanWaterBtnLabel = CoreLabel("CleanWaterBtnLabel", cart.CleanWaterBtn);
			cart.DirtyWaterBtn = buttons["WaterSellerManager.ActiveDirtyPop"] = Art("DirtyWaterBtn", cart.gameObject, false);
			cart.DirtyWaterBtnLabel = CoreLabel("DirtyWaterBtnLabel", cart.DirtyWaterBtn);
			cart.TalkBox = Art("TalkBox", cart.gameObject, false);
			cart.talkLabel = CoreLabel("talkLabel", cart.TalkBox);
			seller.WaterSellerPop = Obj("WaterSellerPop", ui, null, false);
			seller.CleanWaterSellerPop = Comp<CleanWaterSellerPop>("CleanWaterSellerPop", seller.WaterSellerPop, false).gameObject;
			DirtyWaterSellerPop dirty = Comp<DirtyWaterSellerPop>("DirtyWaterSellerPop", seller.WaterSellerPop, false);
			seller.DirtyWaterSellerPop = dirty.gameObject;
			dirty.PlayManager = named["PlayManager"];
		}

		static UILabel CoreLabel(string name, GameObject parent, bool active = true, string text = "")
		{
			UILabel label = Art(name, parent, active).GetComponent<UILabel>();
			label.text = text;
			return label;
		}
	}
}
