/*
 * Drives the colony (L1) and planet (L2) screens through a scripted Session. Each Run command
 * either taps a named button, prints a panel's labels as text, or advances game time. The tests
 * then check ruby, levels and panel state. Each test opens through Open, which lands on main tab
 * 3, and ends with Clean. The sale test also starts a second Session on the same save folder to
 * read back what the game wrote. Ruby is set directly on s.info before purchases so that prices
 * and refusals land on exact numbers.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
	public class ColonyJobTests
	{
		/// <summary>
		/// Skips the intro and switches to main tab 3, the starting point that the colony and
		/// planet slot taps here rely on.
		/// </summary>
		static Session Open()
		{
			Session s = new Session();
			s.SkipIntro();
			s.Run("tap MainPopAction.ActiveMainPop 0 3");
			return s;
		}

		/// <summary>
		/// Run replies with an empty string when a tap lands, and with a message such as
		/// 'PlanetUpgradeSlot 1 is locked' when it is refused, so each of the n taps must be
		/// accepted.
		/// </summary>
		static void Taps(Session s, string tap, int n)
		{
			for (int i = 0; i < n; i++) Assert.Equal("", s.Run(tap));
		}

		[Fact]
		public void L1_ColonyBoughtUpgradedAndPaysRuby()
		{
			Session s = Open();
			s.info.ruby = 60;
			// Slot 1 opens the buy popup for colony 2, whose price of 20 takes 60 ruby down to 40.
			s.Run("tap PlaceGameSlot.BuyBtn 1");
			Assert.Contains("LabelPrice: 20", s.Run("show BuyPlace"));
			s.Run("tap PlaceBuyPop.BuyByn");
			Assert.Equal(1, s.gm.placeBuyList[1].level);
			Assert.Equal(40, s.info.ruby);
			Assert.DoesNotContain("Not owned", s.Run("show Place2"));
			// a tab switch leaves the grow popup open on its colony
			s.Run("tap MainPopAction.ActiveMainPop 0 0", "tap MainPopAction.ActiveMainPop 0 3");
			// the grow popup: one row per building of colony 2, the next level's price
			string grow = s.Run("show GrowPlace");
			Assert.Contains("LabelTitle: Colony 2", grow);
			Assert.Contains("LabelName: LV.0 Farm", grow);
			Assert.Contains("LabelPrice: 20", grow);
			// Upgrading buildings 0 and 3 of colony 2 costs 25 in all (40 down to 15). Colony 1's
			// level list stays at zero, so the rows write only to the open colony's list.
			s.Run("tap PlaceGrowSlot.BuyBtn 0", "tap PlaceGrowSlot.BuyBtn 3");
			Assert.Equal(15, s.info.ruby);
			Assert.Equal(new[] { 1, 0, 0, 1, 0, 0, 0, 0 }, s.gm.place_2_LevelList.ToArray());
			Assert.All(s.gm.place_1_LevelList, l => Assert.Equal(0, l));
			grow = s.Run("show GrowPlace");
			// LabelValue is this row's own yield, while the row's LabelInfo and the manager's
			// LabelInfo both carry the colony's whole income per 120 s cycle.
			Assert.Contains("LabelName: LV.1 Dock", grow);
			Assert.Contains("LabelValue: Ruby +4", grow);
			Assert.Contains("LabelInfo: 120 sec: Ruby +5", grow);
			Assert.Equal("120 sec: Ruby +5", s.gm.placeManager.LabelInfo.text);
			// the buildings view shows the upgraded buildings only
			PlaceAction view = s.gm.placeManager.placeViewList[1].GetComponent<PlaceAction>();
			Assert.True(view.gameObject.activeSelf);
			Assert.Equal(new[] { true, false, false, true, false, false, false, false },
				view.BuildList.ConvertAll(b => b.activeSelf).ToArray());
			// the income loop pays what the buildings earn, every 120 s
			s.Run("wait 118");
			// Reading ruby at 118 s keeps earlier payouts out of the difference, so the next two
			// seconds must hold exactly one +5 payout.
			long before = s.info.ruby;
			s.Run("wait 2");
			Assert.Equal(before + 5, s.info.ruby);
			Assert.Contains("Ruby +5", s.Run("show LabelGetPlaceRuby"));
			s.Clean();
		}

		[Fact]
		public void L1_ColonyRefusesWhenShortAndAtMax()
		{
			Session s = Open();
			// 19 is one short of colony 2's price of 20, so the refused buy keeps the ruby, leaves
			// the level at 0 and leaves the buy popup open.
			s.info.ruby = 19;
			s.Run("tap PlaceGameSlot.BuyBtn 1", "tap PlaceBuyPop.BuyByn");
			Assert.Equal(0, s.gm.placeBuyList[1].level);
			Assert.Equal(19, s.info.ruby);
			Assert.True(s.gm.placeManager.BuyPlace.activeSelf);
			// At 39 the buy goes through and leaves 19, and the grow popup opened by the purchase
			// is then closed.
			s.info.ruby = 39;
			s.Run("tap PlaceBuyPop.BuyByn", "tap PlaceGrowPop.DisableObj");
			// an owned colony's slot opens its grow popup, not the buy popup again
			s.Run("tap PlaceGameSlot.BuyBtn 1");
			Assert.True(s.gm.placeManager.GrowPlace.activeSelf);
			Assert.False(s.gm.placeManager.BuyPlace.activeSelf);
			// Building 3's next level costs more than 19, so the tap changes neither its level nor
			// the ruby.
			s.Run("tap PlaceGrowSlot.BuyBtn 3");
			Assert.Equal(0, s.gm.place_2_LevelList[3]);
			Assert.Equal(19, s.info.ruby);
			// at level 100 the row shows MAX and refuses
			s.gm.place_2_LevelList[0] = 100;
			s.info.ruby = 1000000;
			s.Run("tap PlaceGrowPop.DisableObj", "tap PlaceGameSlot.BuyBtn 1");
			Assert.Contains("LabelPrice: MAX", s.Run("show PlaceGrowSlot1"));
			s.Run("tap PlaceGrowSlot.BuyBtn 0");
			Assert.Equal(100, s.gm.place_2_LevelList[0]);
			Assert.Equal(1000000, s.info.ruby);
			s.Clean();
		}

		[Fact]
		public void L2_PlanetBoughtRestoredSoldAndSaved()
		{
			Session s = Open();
			s.info.ruby = 350;
			// Planet 0 costs 30, so 350 ruby leaves 320. The purchase opens the upgrade popup with
			// planet 1's ground and forest sprites.
			s.Run("tap PlanetBtn.ActiveBtn 0");
			Assert.Contains("LabelPrice: 30", s.Run("show BuyPop"));
			s.Run("tap PlanetBuyPop.BuyBtn");
			Assert.Equal(320, s.info.ruby);
			Assert.True(s.gm.planetManager.UpgradePop.activeSelf);
			PlanetUpgradePop up = s.gm.planetManager.UpgradePop.GetComponent<PlanetUpgradePop>();
			Assert.Equal(new[] { "planet_1Ground", "planet_1Forest" }, new[] { up.Ground.GetComponent<UISprite>().spriteName, up.Forest.GetComponent<UISprite>().spriteName });
			// the steps unlock in turn: each opens when the one before is at 100%
			Assert.Equal("PlanetUpgradeSlot 1 is locked", s.Run("tap PlanetUpgradeSlot.BuyBtn 1"));
			Taps(s, "tap PlanetUpgradeSlot.BuyBtn 0", 100);
			Assert.Equal("PlanetUpgradeSlot 2 is locked", s.Run("tap PlanetUpgradeSlot.BuyBtn 2"));
			Taps(s, "tap PlanetUpgradeSlot.BuyBtn 1", 100);
			Taps(s, "tap PlanetUpgradeSlot.BuyBtn 2", 100);
			// The 320 accepted taps (100 + 100 + 100 + 20) spend exactly the 320 ruby left. The
			// average (100 + 100 + 100 + 20) / 4 = 80% reaches the sale threshold.
			Taps(s, "tap PlanetUpgradeSlot.BuyBtn 3", 20);
			Assert.Equal(0, s.info.ruby);
			// One second lets the popup refresh its labels: paid 30 + 320 = 350, with the market
			// price equal to it.
			s.Run("wait 1");
			string pop = s.Run("show UpgradePop");
			Assert.Contains("LabelInfoPer: Restored: 80%", pop);
			Assert.Contains("LabelInfoPrice: Paid: 350     |     Market: 350", pop);
			Assert.Contains("LabelValue: Ready to sell", pop);
			Assert.Contains("LabelInfo: 80%", s.Run("show Planet1"));
			// Selling pays back the market price of 350, returns BuyChk to the unowned value and
			// resets oZonePer to 0.
			s.Run("tap PlanetSellBtn.SellPlanetBtn");
			Assert.Equal(350, s.info.ruby);
			// the sale credits ruby, so the ruby counter plays (was the dia counter's tween)
			Assert.True(s.gm.resourceChk.TweenRuby.enabled);
			Assert.False(s.gm.resourceChk.TweenDia.enabled);
			Assert.Equal("아니오", s.gm.planetInfoList[0].BuyChk);
			Assert.Equal(0, s.gm.planetInfoList[0].oZonePer);
			Assert.Contains("LabelTitle: Planet sold!", s.Run("show SellComplete"));
			// Closing the completion popup also closes the planet popup, and planet 1's slot shows
			// Not owned again.
			s.Run("tap PlanetSellCompletePop.OkBtn");
			Assert.False(s.gm.planetManager.PlanetPop.activeSelf);
			Assert.Contains("LabelInfo: Not owned", s.Run("show Planet1"));
			s.Clean();
			// the notice saved: a restart has the sale's ruby
			Session again = new Session(folder: s.folder);
			Assert.Equal(350, again.info.ruby);
			Assert.Equal("아니오", again.gm.planetInfoList[0].BuyChk);
			again.Clean();
		}

		[Fact]
		public void L2_PlanetRefusalsPriceRiseAndSaleThreshold()
		{
			Session s = Open();
			s.info.ruby = 959;
			// Planet 5 costs 960, so 959 is refused with ruby and ownership unchanged. At 1900 the
			// buy goes through and leaves 940.
			s.Run("tap PlanetBtn.ActiveBtn 5", "tap PlanetBuyPop.BuyBtn");
			Assert.Equal("아니오", s.gm.planetInfoList[5].BuyChk);
			Assert.Equal(959, s.info.ruby);
			s.info.ruby = 1900;
			s.Run("tap PlanetBuyPop.BuyBtn");
			Assert.Equal(940, s.info.ruby);
			// each step costs 2% more than the one before; refused when ruby is short
			s.Run("tap PlanetUpgradeSlot.BuyBtn 0", "tap PlanetUpgradeSlot.BuyBtn 0", "tap PlanetUpgradeSlot.BuyBtn 0");
			Assert.Equal(294, s.info.ruby);
			Assert.Equal(2, s.gm.planetInfoList[5].oZonePer);
			Assert.Contains("DiaLabelPrice: 332", s.Run("show UpgradeSlot1"));
			// Each bought step is added to the planet's market price: 960 + 320 + 326 = 1606.
			Assert.Equal(960 + 320 + 326, s.gm.planetInfoList[5].systemPlanetPrice);
			// a step at 100% is refused; the sale needs 80% restored in all
			PlanetInfo p = s.gm.planetInfoList[5];
			// With 100, 100, 100 and 19 the average is 79.75%, under the 80% the sale needs, so
			// the sale below is refused. Raising forest to 20 makes the average exactly 80%.
			p.oZonePer = p.waterPer = p.groundPer = 100;
			p.forestPer = 19;
			s.Run("tap PlanetUpgradePop.DisableObj", "tap PlanetBtn.ActiveBtn 5");
			Assert.Contains("DiaLabelPrice: MAX", s.Run("show UpgradeSlot1"));
			s.Run("tap PlanetUpgradeSlot.BuyBtn 0", "tap PlanetSellBtn.SellPlanetBtn");
			Assert.Equal(294, s.info.ruby);
			Assert.Equal("예", p.BuyChk);
			Assert.False(s.gm.planetManager.SellComplete.activeSelf);
			p.forestPer = 20;
			s.Run("tap PlanetSellBtn.SellPlanetBtn");
			// The sale pays the market price of 1606, which brings 294 up to 1900.
			Assert.Equal(294 + 1606, s.info.ruby);
			Assert.Equal("아니오", p.BuyChk);
			Assert.True(s.gm.planetManager.SellComplete.activeSelf);
			s.Clean();
		}

		[Fact]
		public void L2_PlanetMarketDriftsOnlyWhilePopupClosed()
		{
			Session s = Open();
			s.info.ruby = 960;
			s.Run("tap PlanetBtn.ActiveBtn 5", "tap PlanetBuyPop.BuyBtn");
			// Only log lines written after this mark are checked, so entries from the purchase are
			// ignored.
			int seen = s.log.Count;
			// The upgrade popup is still open after the purchase, so 400 s pass with no drift line
			// and no change to the market price.
			s.Run("wait 400");
			Assert.Equal(960, s.gm.planetInfoList[5].systemPlanetPrice);
			Assert.DoesNotContain(s.log.Skip(seen), l => l.StartsWith("행성 시세 변동값"));
			seen = s.log.Count;
			s.Run("tap PlanetUpgradePop.DisableObj", "wait 600");
			long drift = s.gm.planetInfoList[5].systemPlanetPrice - 960;
			// 3 to 5 drifts (every 120-179 s), each of -3 to +4 steps of 1% (9)
			long[] steps = s.log.Skip(seen).Where(l => l.StartsWith("행성 시세 변동값")).Select(l => long.Parse(l.Substring(10))).ToArray();
			Assert.InRange(steps.Length, 3, 5);
			Assert.Equal(steps.Sum(), drift);
			Assert.All(steps, v => Assert.InRange(v, -27, 36));
			Assert.All(steps, v => Assert.Equal(0, v % 9));
			// Drift moves only the market price. The paid price stays 960, and unowned planet 4
			// keeps a market price of 0.
			Assert.Equal(960, s.gm.planetInfoList[5].myPlanetPrice);
			Assert.Equal(0, s.gm.planetInfoList[4].systemPlanetPrice);
			// Setting 987 by hand makes the popup report a change of 987 - 960 = 27.
			s.gm.planetInfoList[5].systemPlanetPrice = 987;
			s.Run("tap PlanetBtn.ActiveBtn 5");
			Assert.Contains("LabelInfoCal: Change 27", s.Run("show UpgradePop"));
			s.Clean();
		}
	}
}
