using System.Collections.Generic;
using UnityEngine;

namespace Play
{
	public static partial class Scene
	{
		/// <summary>Production and drone upgrades, research and travel research, workers, tourists, the gem conveyor and water production.</summary>
		static void BuildProduction()
		{
			GameObject ui = named["UI"], stage = named["Stage"], play = named["PlayManager"];
			const int workers = 8;

			// Research manager and CreateWaterChk on PlayManager, in that order (CreateWaterChk.Start reads the research manager); 3 storage bars at the base height DirtyWaterStorageChk sizes from (44, inner 44 - 23); the water carriers' list is the serialized empty one.
			ResearchPopManager research = Add<ResearchPopManager>(play);
			for (int i = 0; i < 3; i++)
			{
				research.SpriteElecSub.Add(Art("SpriteElecSub" + i, play, false));
				research.SpriteElecValueSub.Add(Art("SpriteElecValueSub" + i, play, false));
				research.SpriteElecSub[i].GetComponent<UISprite>().height = 44;
				research.SpriteElecValueSub[i].GetComponent<UISprite>().height = 21;
			}
			CreateWaterChk water = Add<CreateWaterChk>(play);
			water.waterMoveList = new List<GameObject>();

			// The other managers (active at load); their rows sit in the main popups: production (9, tier 0 brings one worker a level) and drones (4), research (10) and travel (5).
			ProductionPopManager prod = Comp<ProductionPopManager>("ProductionPopManager", ui);
			prod.productionPop_Grid = Obj("ProductionGrid", named["PanelProduction"]);
			ProductionRows<ProductionSlot>(prod.productionPop_Grid, "ProductionSlot", "Slot", 9)[0].maxLavel = workers - 1;
			ProductionDronManager dron = Comp<ProductionDronManager>("ProductionDronManager", ui);
			dron.productionPop_Grid = Obj("DronGrid", named["PanelProduction"]);
			ProductionRows<ProductionDronSlot>(dron.productionPop_Grid, "ProductionDronSlot", "DronSlot", 4);
			research.researchPop_Grid = Obj("ResearchGrid", named["PanelResearch"]);
			ProductionRows<ResearchSlot>(research.researchPop_Grid, "ResearchSlot", "Slot", 10);
			ResearchTravelManager travel = Comp<ResearchTravelManager>("ResearchTravelManager", ui);
			travel.researchPop_Grid = Obj("TravelGrid", named["PanelResearch"]);
			ProductionRows<ResearchTravelSlot>(travel.researchPop_Grid, "ResearchTravelSlot", "TravelSlot", 5);

			// The game panel on the stage (the worker zoom scales and moves it): 10 drones, 30 tourists at the airport, 5 duty-free effects.
			GameObject panel = Art("PanelGame", stage);
			named["PanelGame"] = panel;
			panel.transform.localPosition = new Vector3(0, 17, 0);
			dron.Drons = Obj("Drons", panel);
			foreach (ProductionDronObj d in ProductionRows<ProductionDronObj>(dron.Drons, "Dron", "DronObj", 10, false))
			{
				Art("Sprite", d.gameObject);
				d.GetDia = Art("GetDia", d.gameObject, false);
				d.LabelPrice = EffectParts(d.GetDia, "LabelPrice").GetComponent<UILabel>();
			}
			travel.Tourists = Obj("Tourists", panel);
			foreach (TouristAction t in ProductionRows<TouristAction>(travel.Tourists, "Tourist", "Tourist", 30, false))
			{
				t.transform.localPosition = new Vector3(-244f, -203f, 0f);
				t.GetDia = Art("GetDia", t.gameObject, false);
				t.Label = EffectParts(t.GetDia, "Label", "Sprite", "Sprite (1)").GetComponent<UILabel>();
				t.EatWater = Art("EatWater", t.gameObject, false);
				Art("LabelEff", t.EatWater);
			}
			travel.TravelDutyFreeEffs = Obj("TravelDutyFreeEffs", panel);
			for (int i = 0; i < 5; i++)
			{
				GameObject eff = Art("DutyFreeGetDia" + i, travel.TravelDutyFreeEffs, false);
				EffectParts(eff, "LabelText", "LabelValue", "Sprite", "Sprite (1)");
				eff.GetComponent<TweenPosition>().duration = 1.5f;
				OnEnd(eff.GetComponent<TweenPosition>(), Add<DisableEff>(eff).DisableObj);
			}

			// 8 workers on the conveyor's path (gems start at its origin and pay past local x -400), 45 px apart, each collider ~20 px wide; the strike sign (tapped to end the strike) and skill-up button hold their labels.
			childButtons["WalkHumanAction.endStrike"] = "StrikeObj";
			childButtons["WalkHumanAction.ClickSkillUpBtn"] = "SkillUpBtn";
			Vector3 belt = new Vector3(200f, -300f, 0f);
			WalkHumanManager walk = Comp<WalkHumanManager>("WalkHumanManager", panel);
			walk.WalkHumans = Obj("WalkHumans", walk.gameObject);
			walk.WalkHumans.transform.localPosition = belt;
			WalkHumanAction[] humans = ProductionRows<WalkHumanAction>(walk.WalkHumans, "WalkHuman", "WalkHuman", workers, false);
			for (int i = 0; i < workers; i++)
			{
				humans[i].transform.localPosition = new Vector3(-45f * (i + 1), 0f, 0f);
				humans[i].anim = Add<Animator>(humans[i].gameObject);
				Add<Collider>(humans[i].gameObject).radius = 10f * stage.transform.localScale.x;
				humans[i].StrikeObj = Art("StrikeObj", humans[i].gameObject, false);
				humans[i].strikeLabel = Art("strikeLabel", humans[i].StrikeObj).GetComponent<UILabel>();
				humans[i].SkillUpBtn = Art("SkillUpBtn", humans[i].gameObject, false);
				humans[i].SkillUpBtn_LabelName = Art("LabelName", humans[i].SkillUpBtn).GetComponent<UILabel>();
			}

			// Gem conveyor: the gain effects with their labels, 10 pooled gems, each with a Dia and a Ruby sprite per worker.
			CreateDiaRuby create = Comp<CreateDiaRuby>("CreateDiaRuby", panel);
			Add<AudioSource>(create.gameObject);
			create.PlusWaterEff = Art("PlusWaterEff", create.gameObject, false);
			create.PlusWaterEff_LabelEff = EffectParts(create.PlusWaterEff, "LabelEff").GetComponent<UILabel>();
			create.PlusRubyEff = Art("PlusRubyEff", create.gameObject, false);
			create.PlusRubyEff_LabelEff = EffectParts(create.PlusRubyEff, "LabelEff").GetComponent<UILabel>();
			create.DiaRubys = Obj("DiaRubys", create.gameObject);
			create.DiaRubys.transform.localPosition = belt;
			foreach (DiaRubyAction gem in ProductionRows<DiaRubyAction>(create.DiaRubys, "DiaRuby", "DiaRuby", 10, false))
			{
				Add<AudioSource>(gem.gameObject);
				gem.dias = Art("Dias", gem.gameObject);
				gem.rubys = Art("Rubys", gem.gameObject);
				for (int i = 0; i < workers; i++)
				{
					Art("Dia" + i, gem.dias, true, "Dia");
					Art("Ruby" + i, gem.rubys, true, "Ruby");
				}
				gem.LabelPriceInfo = Art("LabelPriceInfo", gem.gameObject, false);
				OnEnd(gem.LabelPriceInfo.GetComponent<TweenPosition>(), gem.DisableLabelPriceInfo);
			}

			// Water: 5 carriers (a 2 s trip whose end delivers the water) and the clean water gauge with its gain label.
			water.WaterMove = Obj("WaterMoves", panel);
			foreach (WaterMove carrier in ProductionRows<WaterMove>(water.WaterMove, "WaterMove", "WaterMove", 5, false))
			{
				Art("Sprite", carrier.gameObject);
				TweenPosition trip = Add<TweenPosition>(carrier.gameObject);
				Add<TweenScale>(carrier.gameObject);
				trip.to = new Vector3(300f, 0f, 0f);
				trip.duration = 2f;
				trip.enabled = false;
				OnEnd(trip, carrier.FinishWaterMove);
			}
			CreateElecChk elec = Comp<CreateElecChk>("CreateElecChk", panel);
			elec.PlusWaterEff = Art("PlusWaterEff", elec.gameObject, false);
			elec.PlusWaterEff_Label = EffectParts(elec.PlusWaterEff, "Label").GetComponent<UILabel>();
			OnEnd(elec.PlusWaterEff.GetComponent<TweenPosition>(), elec.DisablePlusWaterEff);

			// Worker skill-up: the zoom button (menu button 6) zooms the game panel; the popup's upgrade buttons sit in WalkSkillUPPop.
			GameObject btn6 = named["Btn6"];
			btn6.GetComponent<WalkHumanSkillUp>().PanelGame = panel;
			WalkHumanSkillUPPop skill = Comp<WalkHumanSkillUPPop>("WalkHumanSkillUPPop", ui);
			skill.Btn6 = btn6;
			skill.WalkSkillUPPop = Art("WalkSkillUPPop", skill.gameObject, false);
			foreach (string m in new[] { "MinValUp", "MaxValUP", "CriticalPerValUP", "CriticalDamValUP", "DisablePop" })
				buttons["WalkHumanSkillUPPop." + m] = skill.WalkSkillUPPop;
		}

		/// <summary>count children of a parent, each tagged and carrying T, in hierarchy order.</summary>
		static T[] ProductionRows<T>(GameObject parent, string name, string tag, int count, bool active = true) where T : Component, new()
		{
			T[] rows = new T[count];
			for (int i = 0; i < count; i++) rows[i] = Comp<T>(name + i, parent, active, tag);
			return rows;
		}

		/// <summary>The named art children of an effect (each with its own tweens); returns the first.</summary>
		static GameObject EffectParts(GameObject eff, params string[] children)
		{
			foreach (string c in children) Art(c, eff);
			return eff.transform.Find(children[0]).gameObject;
		}
	}
}
