using UnityEngine;

namespace Play
{
	public static partial class Scene
	{
		/// <summary>Colonies (PlaceManager: map slots, colony views, buy and grow popups) and planets (PlanetManager: buttons, buy, upgrade and sale popups).</summary>
		static void BuildColony()
		{
			// the managers stay active (they register in Start); what they show sits in the colony main popup
			GameObject panel = named["PanelPlace"];
			PlaceManager place = Comp<PlaceManager>("PlaceManager", named["UI"]);
			PlanetManager planet = Comp<PlanetManager>("PlanetManager", named["UI"]);
			// their title and income lines sit on the colony panel
			LabelsUnder(place, panel);
			LabelsUnder(planet, panel);
			// colony map: 9 slots and 9 views (8 buildings each), both tagged Place in disjoint subtrees
			place.PlacePop = Obj("PlacePop", panel);
			place.ScrollViewPlace = Obj("ScrollViewPlace", panel);
			for (int i = 0; i < 9; i++)
			{
				Comp<PlaceGameSlot>("Place" + (i + 1), place.PlacePop, true, "Place");
				GameObject view = Obj("PlaceView" + (i + 1), place.ScrollViewPlace, "Place", false);
				Add<PlaceAction>(view);
				for (int b = 0; b < 8; b++) Obj("Build" + (b + 1), view, "BuildObj");
			}
			// colony popups (a sub popup: a tab switch leaves it open): buy, and grow with 8 Slot rows under Grid
			place.PlacePopObj = Obj("PlacePopObj", named["PanelPop"], "Pop", false);
			place.BuyPlace = Art("BuyPlace", place.PlacePopObj, false);
			Add<PlaceBuyPop>(place.BuyPlace);
			place.GrowPlace = Art("GrowPlace", place.PlacePopObj, false);
			PlaceGrowPop grow = Add<PlaceGrowPop>(place.GrowPlace);
			grow.Grid = Obj("Grid", place.GrowPlace);
			for (int i = 0; i < 8; i++) Comp<PlaceGrowSlot>("PlaceGrowSlot" + (i + 1), grow.Grid, true, "Slot");

			// planet buttons: one Slot-tagged PlanetBtn per PlanetData row
			planet.Planets = Obj("Planets", panel);
			for (int i = 0; i < 6; i++) Comp<PlanetBtn>("Planet" + (i + 1), planet.Planets, true, "Slot");
			// planet popups: buy, upgrade (rows and sell button three levels below it), sale notice
			planet.PlanetPop = planet.PlanetPopObj = Obj("PlanetPop", panel, null, false);
			planet.BuyPop = Art("BuyPop", planet.PlanetPop, false);
			Add<PlanetBuyPop>(planet.BuyPop);
			planet.UpgradePop = Art("UpgradePop", planet.PlanetPop, false);
			PlanetUpgradePop upgrade = Add<PlanetUpgradePop>(planet.UpgradePop);
			upgrade.GridSlot = Obj("GridSlot", planet.UpgradePop);
			GameObject grid = Obj("Grid", upgrade.GridSlot);
			for (int i = 0; i < 4; i++)
			{
				PlanetUpgradeSlot step = Comp<PlanetUpgradeSlot>("UpgradeSlot" + (i + 1), grid, true, "Slot");
				step.slotNum = i;
				// the lock sits in front of the row's button: while it shows, the step cannot be tapped
				step.lockObj = Art("lockObj", step.gameObject, false);
			}
			covers["PlanetUpgradeSlot.BuyBtn"] = "lockObj";
			upgrade.BtnSellSlot = Obj("BtnSellSlot", grid);
			Add<PlanetSellBtn>(upgrade.BtnSellSlot);
			planet.SellComplete = Obj("SellComplete", planet.PlanetPop, null, false);
			Add<PlanetSellCompletePop>(planet.SellComplete);
		}
	}
}
