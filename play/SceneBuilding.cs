using UnityEngine;

namespace Play
{
	public static partial class Scene
	{
		/// <summary>The city: BuildManager with the bridge, 46 plots and the highway; the build shop, the skill-up, demolish, bank and stock popups.</summary>
		static void BuildBuilding()
		{
			childButtons["BuildGameSlot.CallBuild"] = "ButtonBuild";
			childButtons["BuildGameSlot.ActiveGiveSlotNum"] = "ButtonSkillUp";
			childButtons["BuildGameSlot.DistroyBtn"] = "DistroyBtn";
			GameObject ui = named["UI"];
			// the city in the game panel (the tourists' frame; stage scale for the cars' Translate): 13 bridge pieces, 46 plots (Slot), highway with two segments, 4 toll gates and pooled cars (Slot)
			BuildManager bm = Comp<BuildManager>("BuildManager", named["PanelGame"]);
			bm.BridgeObj = Obj("BridgeObj", bm.gameObject);
			for (int i = 0; i < 13; i++) Art("Bridge" + i, bm.BridgeObj, true, "Bridge");
			bm.BuildObjSlots = Obj("BuildObjSlots", bm.gameObject);
			for (int i = 0; i < 46; i++) Plot(bm.BuildObjSlots, i);
			bm.CloseBtn = Art("CloseBtn", bm.gameObject, false);
			bm.HighWayObj = Obj("HighWayObj", bm.gameObject);
			BuildHighWayAction highway = Add<BuildHighWayAction>(bm.HighWayObj);
			Add<AudioSource>(bm.HighWayObj);
			GameObject road = Obj("_1_HighWay", bm.HighWayObj, null, false);
			Obj("_2_HighWay", bm.HighWayObj, null, false);
			for (int i = 0; i < 4; i++)
			{
				highway.HighWayList.Add(Obj("Gate" + i, bm.HighWayObj));
				Art("LabelTax", highway.HighWayList[i]);
			}
			highway.Cars = Obj("Cars", bm.HighWayObj);
			for (int i = 0; i < 10; i++) Add<BuildHighWayCar>(Add<UISprite>(Obj("Car" + i, highway.Cars, "Slot", false)).gameObject);
			buttons["BuildManager.DisableBuildSrcSlot"] = bm.CloseBtn;
			// notices that BuildManager fades out by playing their TweenColor; the "tap the new building" hint starts transparent
			bm.cantBuildLabel = Notice("cantBuildLabel", bm.gameObject, true).GetComponent<UILabel>();
			bm.LabelNeedWater = Notice("LabelNeedWater", bm.gameObject, false);
			bm.LabelEff = Notice("LabelEff", bm.gameObject, true);
			bm.LabelEff.GetComponent<UILabel>().alpha = 0;
			buttons["BuildManager.ActiveHighWaySkillPop"] = road;

			// build shop (main popup PanelBuild): 10 building slots (Slot) in the grid, bridge, highway and demolish slots
			GameObject shop = named["PanelBuild"];
			bm.BuildPop_Grid = Obj("Grid", shop);
			for (int i = 0; i < 10; i++) Comp<BuildSlot>("BuildSlot" + i, bm.BuildPop_Grid, true, "Slot");
			BuildBridgeSlot bridge = Comp<BuildBridgeSlot>("BuildBridgeSlot", shop);
			bridge.maxLavel = 46;
			bm.BuildBridgeSlot = bridge.gameObject;
			bm.BuildHighWaySlot = Comp<BuildHighWaySlot>("BuildHighWaySlot", shop).gameObject;
			Comp<BuildDistroySlot>("BuildDistroySlot", shop);
			LabelsUnder(bm, shop, "LabelTitle", "LabelExplanation");
			buttons["BuildManager.BuildPopInfoView"] = shop;

			// skill-up popups by building type (3 bank and 4 stock have none), highway popup, demolish confirmation
			bm.skillPopObjList.AddRange(new[] {
				Comp<HouseSkillUpPop>("HouseSkillUpPop", ui, false).gameObject, Comp<OfficeSkillUpPop>("OfficeSkillUpPop", ui, false).gameObject,
				Comp<FactorySkillUpPop>("FactorySkillUpPop", ui, false).gameObject, Obj("BankSkillUpPop", ui, null, false), Obj("StockSkillUpPop", ui, null, false),
				Comp<CarSkillUpPop>("CarSkillUpPop", ui, false).gameObject, Comp<SpaceSkillUpPop>("SpaceSkillUpPop", ui, false).gameObject,
				Comp<ParkSkillUpPop>("ParkSkillUpPop", ui, false).gameObject, Comp<MartSkillUpPop>("MartSkillUpPop", ui, false).gameObject,
				Comp<BetterySkillUpPop>("BetterySkillUpPop", ui, false).gameObject });
			bm.HighWayPop = Comp<HighSkillUpPop>("HighWayPop", ui, false).gameObject;
			bm.BuildDistoroyPop = Comp<BuildDistoroyPop>("BuildDistoroyPop", ui, false).gameObject;

			// bank: manager (active, registers in Start), its panel with the first page and four sub-popups, the info box
			BuildBankPop bank = Comp<BuildBankPop>("BuildBankPop", ui);
			bank.BankPop = Obj("BankPop", bank.gameObject, null, false);
			bank.Progress_Bar = Comp<UIProgressBar>("Progress_Bar", bank.BankPop);
			bank.BankFirstPop = Obj("BankFirstPop", bank.BankPop, null, false);
			bank.CapitalLock = Obj("CapitalLock", bank.BankFirstPop);
			bank.DefaultBank_GiveDia_Pop = Comp<BuildBankGiveDiaPop>("BuildBankGiveDiaPop", bank.BankPop, false).gameObject;
			bank.DefaultBank_GetDia_Pop = Comp<BuildBankGetDiaPop>("BuildBankGetDiaPop", bank.BankPop, false).gameObject;
			bank.DefaultBank_GetCapitalDia_Pop = Comp<BuildGetCapitalDia>("BuildGetCapitalDia", bank.BankPop, false).gameObject;
			bank.DefaultBank_GiveCapitalDia_Pop = Comp<BuildBankGiveCapitalDia>("BuildBankGiveCapitalDia", bank.BankPop, false).gameObject;
			bank.BankInfo = Obj("BankInfo", bank.gameObject);
			Art("LabelBankInfoTiemr", bank.BankInfo);
			Art("LabelBankInfoValue", bank.BankInfo);
			bank.LabelBankCapitalEff = Art("LabelBankCapitalEff", bank.gameObject);
			OnEnd(bank.LabelBankCapitalEff.GetComponent<TweenColor>(), bank.CloseLabelBankCapitalEff);
			LabelsUnder(bank, bank.CapitalLock, "CapitalLock_LabelTitle", "CapitalLock_LabelExplanation", "ButtonGiveDia_Price");
			LabelsUnder(bank, bank.BankFirstPop);
			foreach (string h in new[] { "GiveDiaPopActive", "GetDiaPopActive", "GetCapitalPopActive", "GiveCapitalPopActive" }) buttons["BuildBankPop." + h] = bank.BankFirstPop;
			buttons["BuildBankPop.FirstPopActive"] = buttons["BuildBankPop.DisableBankPop"] = buttons["BuildBankPop.DisablePop"] = bank.BankPop;
			buttons["BuildBankPop.UpgradeBtn"] = bank.CapitalLock;
			covers["BuildBankPop.GetCapitalPopActive"] = covers["BuildBankPop.GiveCapitalPopActive"] = "BankPop/BankFirstPop/CapitalLock";

			// stock market: manager (active, registers in Start), its panel with one Slot row per stockData row, buy and sell sub-popups
			BuildStockPop stock = Comp<BuildStockPop>("BuildStockPop", ui);
			stock.StockPop = Obj("StockPop", stock.gameObject, null, false);
			stock.Progress_Bar = Comp<UIProgressBar>("Progress_Bar", stock.StockPop);
			stock.stockGridObj = Obj("Grid", stock.StockPop);
			for (int i = 0; i < 5; i++) Comp<BuildStockSlot>("BuildStockSlot" + i, stock.stockGridObj, true, "Slot");
			stock.PanelSubPop = Art("PanelSubPop", stock.StockPop, false);
			stock.Sub_BuyPop = Art("Sub_BuyPop", stock.StockPop, false);
			Add<BuildStockSubBuyPop>(stock.Sub_BuyPop);
			stock.Sub_SellPop = Art("Sub_SellPop", stock.StockPop, false);
			Add<BuildStockSubSellPop>(stock.Sub_SellPop);
			LabelsUnder(stock, stock.StockPop);
			foreach (string h in new[] { "DisableStockPop", "ActiveStockBuyPop", "ActiveStockSellPop" }) buttons["BuildStockPop." + h] = stock.StockPop;
			buttons["BuildStockPop.DisabelStockBuySellPop"] = stock.PanelSubPop;
		}

		static readonly string[] buildingNames = { "House", "Office", "Factory", "Bank", "Stock", "CarCompany", "SpaceCompany", "Park", "Mart", "Battery" };

		/// <summary>One plot: the ten buildings (BuildObj, type order, hidden until built) and the plot's effects and buttons.</summary>
		static void Plot(GameObject parent, int n)
		{
			GameObject plot = Obj("BuildGameSlot" + n, parent, "Slot");
			plot.transform.localPosition = new Vector3(-250 + n % 6 * 100, -300 + n / 6 * 90, 0);
			BuildGameSlot slot = Add<BuildGameSlot>(plot);
			Add<AudioSource>(plot);
			GameObject[] b = new GameObject[10];
			for (int t = 0; t < 10; t++) b[t] = Art(buildingNames[t], plot, false, "BuildObj");

			// house: 10 floors, residents (HouseHuman) under HouseHumans (HouseHumanS), their parts HouseHumanImg
			BuildHouseAction house = Add<BuildHouseAction>(b[0]);
			for (int i = 0; i < 10; i++) Obj("Floor" + i, b[0]);
			house.HouseHumans = Obj("HouseHumans", b[0], "HouseHumanS");
			for (int i = 0; i < 5; i++)
			{
				BuildHouseHuman human = Add<BuildHouseHuman>(Obj("HouseHuman" + i, house.HouseHumans, "HouseHuman", false));
				human.GetDia = Art("GetDia", human.gameObject, false, "HouseHumanImg");
				foreach (string s in new[] { "Sprite", "Sprite (1)", "Label" }) Art(s, human.GetDia, true, "HouseHumanImg");
				human.Label = human.GetDia.transform.Find("Label").GetComponent<UILabel>();
				human.FireEff = Obj("FireEff", human.gameObject, "HouseHumanImg", false);
			}
			// office and factory: 10 stages each
			Add<BuildOfficeAction>(b[1]);
			Add<BuildFactoryAction>(b[2]);
			for (int i = 0; i < 10; i++) { Obj("Office" + i, b[1]); Obj("Factory" + i, b[2]); }
			// bank and stock: BankBtn / StockBtn with the wait and open timers
			Add<BuildBankAction>(b[3]).waitTime = 100;
			Add<BuildStockAction>(b[4]).waitTime = 100;
			AnyButton("BuildBankPop.AcitiveBankPop", TimerBtn(b[3], "BankBtn"));
			AnyButton("BuildStockPop.AcitiveStockPop", TimerBtn(b[4], "StockBtn"));
			// car company: 10 airships (Car) under AirCars
			BuildAirCarAction cars = Add<BuildAirCarAction>(b[5]);
			cars.AirCars = Obj("AirCars", b[5]);
			for (int i = 0; i < 10; i++)
			{
				BuildAirCar car = Add<BuildAirCar>(Obj("AirCar" + i, cars.AirCars, "Car", false));
				car.FireEff = Obj("FireEff", car.gameObject, null, false);
				car.diaEff = Eff("diaEff", car.gameObject);
				OnEnd(car.diaEff.GetComponent<TweenPosition>(), car.DisableDiaEff);
			}
			// space company: 20 UFOs (UFO) under UFOs
			BuildSpaceAction space = Add<BuildSpaceAction>(b[6]);
			space.UFOs = Obj("UFOs", b[6]);
			for (int i = 0; i < 20; i++)
			{
				BuildSpace ufo = Add<BuildSpace>(Obj("UFO" + i, space.UFOs, "UFO", false));
				ufo.UfoSprite = Obj("Sprite", ufo.gameObject);
				ufo.diaEff = Eff("diaEff", ufo.gameObject);
				ufo.rubyEff = Eff("rubyEff", ufo.gameObject);
			}
			Add<BuildParkAction>(b[7]);
			Add<BuildMartAction>(b[8]);
			Add<BuildBetteryAction>(b[9]);

			// plot effects and buttons
			foreach (string e in new[] { "GetDia", "GetRuby", "GetWater" }) Eff(e, plot);
			Obj("NeedWater", plot, null, false);
			Art("BuildIcon", Obj("ButtonSkillUp", plot));
			slot.DistroyBtn_Label = Art("DistroyBtn", plot, false).GetComponent<UILabel>();
		}

		/// <summary>A notice label (no sprite: its TweenColor tints the label) whose TweenColor fades it out.</summary>
		static GameObject Notice(string name, GameObject parent, bool active)
		{
			GameObject notice = Obj(name, parent, null, active);
			Add<UILabel>(notice);
			Add<TweenScale>(notice).enabled = false;
			TweenColor fade = Add<TweenColor>(notice);
			fade.to = new Color32(255, 255, 255, 0);
			fade.duration = 2f;
			fade.enabled = false;
			return notice;
		}

		/// <summary>An effect that pops up a number: a tween with a child "Label".</summary>
		static GameObject Eff(string name, GameObject parent)
		{
			GameObject eff = Art(name, parent, false);
			Art("Label", eff);
			return eff;
		}

		/// <summary>The bank's or stock company's button: WaitBtn (countdown) and OpenBtn (trading window, opens the popup).</summary>
		static GameObject TimerBtn(GameObject building, string name)
		{
			GameObject btn = Obj(name, building);
			GameObject wait = Art("WaitBtn", btn), open = Art("OpenBtn", btn, false);
			foreach (string s in new[] { "SpriteValue", "LabelText", "LabelValue" }) Art(s, wait);
			foreach (string s in new[] { "SpriteValue", "Labelname", "LabelText", "LabelValue" }) Art(s, open);
			return open;
		}

		/// <summary>Adds one more button of a handler whose button sits on several objects.</summary>
		static void AnyButton(string handler, GameObject button)
		{
			if (!anyButtons.ContainsKey(handler)) anyButtons[handler] = new System.Collections.Generic.List<GameObject>();
			anyButtons[handler].Add(button);
		}
	}
}
