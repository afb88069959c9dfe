/*
 * Plays scripted sessions of the game through Session commands (tap, wait, key, show) and checks
 * the production, drone, research, visitor, worker, gem, water, seller, news and sky-object jobs
 * by reading dia, ruby, water, levels and label text afterwards. Every test builds its own session
 * through Start, which skips the intro and lets five seconds run so the scene is settled, and ends
 * with Clean. Prices are traced from the 2000 dia each fresh game begins with, so the order of
 * purchases inside a test matters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ProductionJobTests
	{
		/// <summary>
		/// Seeds the session so random rolls repeat between runs; the strike test walks through
		/// seeds until one gives a strike.
		/// </summary>
		static Session Start(int seed = 1)
		{
			Session s = new Session(seed: seed);
			s.SkipIntro();
			s.Run("wait 5");
			return s;
		}

		/// <summary>
		/// Keeps only the digit characters of a label and parses them, so "1,234 dia" reads as
		/// 1234; a label without digits makes long.Parse throw.
		/// </summary>
		static long Digits(string text) { return long.Parse(new string(text.Where(char.IsDigit).ToArray())); }

		[Fact]
		public void P1_ProductionUpgradeSpendsDiaAndRaisesLevel()
		{
			Session s = Start();
			ProductionPopManager pm = s.gm.productionPopManager;
			ProductionSlot crew = pm.productionSlotList[0].GetComponent<ProductionSlot>();
			// Opens the production popup, buys crew (slot 0) from level 1 to 2 for 560, then slot
			// 7 from level 0 to 1 for 100.
			s.Run("tap MainPopAction.ActiveMainPop 0 0", "tap ProductionSlot.BuyBtn 0", "tap ProductionSlot.BuyBtn 7");
			Assert.Equal(2000 - 560 - 100, s.info.dia);
			Assert.Equal(new[] { 2, 0, 0, 0, 0, 0, 0, 1, 0 }, s.gm.productionLevelList);
			Assert.Equal("LV.2 Crew", crew.LabelName.text);
			// Crew level 2 shows three workers now and four at the next level, matching the three
			// walkers counted below.
			Assert.Equal("Now 3\nNext 4", crew.LabelValue.text);
			Assert.Equal("630", crew.LabelPrice.text);
			Assert.Equal(3, s.gm.walkHumanManager.walkHumanList.Count(w => w.activeSelf));
			Assert.True(pm.UpgradeViewEff.activeSelf);
			Assert.Equal("Value", pm.LabelName.text);
			// The upgrade effect is shown after a purchase and has hidden itself once a little
			// over three seconds pass.
			s.Run("wait 3.1");
			Assert.False(pm.UpgradeViewEff.activeSelf);
			s.Clean();
		}

		[Fact]
		public void P1_UpgradeIsRefusedWhenDiaIsShortOrAtMaxAndTheTintFollows()
		{
			Session s = Start();
			ProductionSlot crew = s.gm.productionPopManager.productionSlotList[0].GetComponent<ProductionSlot>();
			// The outline is this blue while the next upgrade is affordable and turns gray when it
			// is not or the slot is at max.
			Color blue = new Color(0f, 160f / 255, 1f);
			s.Run("tap MainPopAction.ActiveMainPop 0 0", "wait 1");
			Assert.Equal(blue, crew.SpriteOutLine.color);
			// Three of the four taps go through (560, 630, 700 leave 110 dia); the fourth asks
			// more than 110 and is refused with the log line checked below.
			for (int i = 0; i < 4; i++) s.Run("tap ProductionSlot.BuyBtn 0");
			Assert.Equal(4, s.gm.productionLevelList[0]);
			Assert.Equal(2000 - 560 - 630 - 700, s.info.dia);
			Assert.Contains("★ 다이가 부족함", s.log);
			s.Run("wait 1");
			Assert.Equal(Color.gray, crew.SpriteOutLine.color);

			// Key U is sent before purchases that the remaining dia could not cover; from then on
			// the taps raise crew to 7, where the price reads MAX and a further tap is refused.
			s.Run("key U");
			for (int i = 0; i < 4; i++) s.Run("tap ProductionSlot.BuyBtn 0");
			Assert.Equal(7, s.gm.productionLevelList[0]);
			Assert.Contains("★ 최고 레벨임!!", s.log);
			Assert.Equal("MAX", crew.LabelPrice.text);
			Assert.Equal(Color.gray, crew.SpriteOutLine.color);
			Assert.All(s.gm.walkHumanManager.walkHumanList, w => Assert.True(w.activeSelf));
			s.Clean();
		}

		[Fact]
		public void P2_DronesFlyAndEachTripPaysDiaAndExp()
		{
			Session s = Start();
			ProductionDronManager dm = s.gm.productionDronManager;
			ProductionDronObj first = dm.dronList[0].GetComponent<ProductionDronObj>();
			// No drone flies before one is bought.
			Assert.DoesNotContain(dm.dronList, d => d.activeSelf);
			// The first drone of slot 0 costs 1000, leaving 1000 dia.
			s.Run("tap MainPopAction.ActiveMainPop 0 0", "tap ProductionDronSlot.BuyBtn 0");
			Assert.Equal(1000, s.info.dia);
			Assert.True(dm.dronList[0].activeSelf);
			// the second drone costs 1,100
			s.Run("tap ProductionDronSlot.BuyBtn 0");
			Assert.Equal(1, s.gm.productionDronLevelList[0]);
			Assert.Equal(1000, s.info.dia);

			// Workers keep touching gems during the waits, and player exp rises by one for every
			// 50 of their summed exp, so that count is taken now and subtracted in the assertion
			// below.
			long exp = s.info.nowExp, touches = s.gm.walkHumanInfoList.Sum(w => w.nowExp) / 50;
			// out after 2 to 3.5 s at a speed per second, whatever the frame time: 84 units a second at speed 20 (the UI is scaled 1/360)
			s.Run("wait 4");
			float x = first.transform.localPosition.x;
			s.Run("wait 1");
			// One second of flight at 84 units a second moves the drone about 84 units to the
			// left.
			Assert.InRange(first.transform.localPosition.x - x, -85f, -83f);
			s.Run("wait 3.5");
			// One finished trip pays 10 dia, shown on the drone's own label, plus one player exp.
			Assert.Equal(1010, s.info.dia);
			Assert.Equal("+10", first.LabelPrice.text);
			Assert.Equal(exp + 1 + s.gm.walkHumanInfoList.Sum(w => w.nowExp) / 50 - touches, s.info.nowExp);

			// Slot 2 costs 200 and raises the pay per trip from 10 to 15.
			s.Run("tap ProductionDronSlot.BuyBtn 2", "wait 16");
			Assert.Equal(1010 - 200 + 15, s.info.dia);
			Assert.Equal("+15", first.LabelPrice.text);

			// With two more slot 0 purchases, three drones are in the air.
			s.Run("key U", "tap ProductionDronSlot.BuyBtn 0", "tap ProductionDronSlot.BuyBtn 0", "wait 5");
			Assert.Equal(3, dm.dronList.Count(d => d.activeSelf));
			s.Clean();
		}

		[Fact]
		public void P3_ResearchRaisesLevelAndSetsTanksAndColonyTimer()
		{
			Session s = Start();
			ResearchPopManager rm = s.gm.researchPopManager;
			ResearchSlot carry = rm.researchSlotList[3].GetComponent<ResearchSlot>();
			// Buys research slots 5, 0 and 3 for 100, 100 and 150; the tank sizes below follow
			// from these rows.
			s.Run("tap MainPopAction.ActiveMainPop 0 1", "tap ResearchSlot.BuyBtn 5", "tap ResearchSlot.BuyBtn 0", "tap ResearchSlot.BuyBtn 3");
			Assert.Equal(2000 - 100 - 100 - 150, s.info.dia);
			Assert.Equal(150, s.info.maxWater);
			Assert.EndsWith("/ 150", s.gm.resourceChk.LabelWater.text);
			Assert.Equal(120, s.info.maxDirtyWater);
			Assert.EndsWith("/ 120", s.gm.createWaterChk.LabelDirtyWaterStorage.text);
			Assert.Equal("LV.1 Carry", carry.LabelName.text);
			// the next level's line says "Next" (Texts[19]), as in every other row
			Assert.Equal("Now x 2.98\nNext x 2.96", carry.LabelValue.text);
			Assert.True(rm.UpgradeViewEff.activeSelf);

			// a colony building owned (the colonies' job): research 9 shortens its payout interval on the label
			s.gm.place_1_LevelList[0] = 1;
			s.Run("tap ResearchSlot.BuyBtn 9");
			Assert.Equal(1, s.gm.researchLevelList[9]);
			Assert.StartsWith("119 sec:", s.gm.placeManager.LabelInfo.text);
			// Only three of these four taps succeed (level 4); the last is refused for lack of
			// dia.
			for (int i = 0; i < 4; i++) s.Run("tap ResearchSlot.BuyBtn 9");
			Assert.Contains("★ 다이가 부족함", s.log);
			Assert.Equal(4, s.gm.researchLevelList[9]);
			s.Clean();
		}

		[Fact]
		public void P4_VisitorsComeAfterTravelResearchDrinkPayAndLeave()
		{
			Session s = Start();
			ResearchTravelManager tm = s.gm.researchTravelManager;
			GameObject visitor = tm.touristList[0];
			// a house for the visitors to visit (bridge stage, then the house on plot 0)
			s.Run("tap MainPopAction.ActiveMainPop 0 2", "tap BuildBridgeSlot.BuyBtn", "tap BuildSlot.BuildBtn 0", "tap BuildGameSlot.CallBuild 0", "wait 5");
			Assert.DoesNotContain(tm.touristList, t => t.activeSelf);

			s.Run("tap MainPopAction.ActiveMainPop 0 1", "tap ResearchTravelSlot.BuyBtn 0", "wait 4.5");
			Assert.Equal(1, tm.touristList.Count(t => t.activeSelf));
			Assert.Equal("Visitors 1 per trip", tm.LabelTourist.text);
			// Each visitor arrives with 500 dia in its wallet, and the row for travel slot 2 shows
			// its multiplier still at 0.
			Assert.Equal(500, s.gm.touristList[0].dia);
			Assert.Equal("Now x 0\nNext x 0.1", tm.researchTravelSlotList[2].GetComponent<ResearchTravelSlot>().LabelValue.text);

			long exp = s.info.nowExp;
			s.Run("wait 40");
			int paid = 500 - s.gm.touristList[0].dia;
			// Forty seconds of drinking leaves between 5 and 15 dia paid, and the visitor's label
			// shows exactly that amount.
			Assert.InRange(paid, 5, 15);
			Assert.Equal("+" + paid, visitor.GetComponent<TouristAction>().Label.text);
			Assert.True(s.info.nowExp > exp);

			// a second purchase sends the visitors home, even one whose next walk is pending (its drop on show), then brings them back with full wallets
			while (!visitor.GetComponent<TouristAction>().GetDia.activeSelf) s.Run("wait 0.05");
			s.Run("tap ResearchTravelSlot.BuyBtn 0", "wait 3.5");
			Assert.False(visitor.activeSelf);
			// While the visitor is away its wallet reads 0; about four seconds later it returns
			// with 500 again.
			Assert.Equal(0, s.gm.touristList[0].dia);
			s.Run("wait 4");
			Assert.True(visitor.activeSelf);
			Assert.Equal(500, s.gm.touristList[0].dia);
			s.Clean();
		}

		[Fact]
		public void P4_DutyFreeBonusPaysWhatALeavingVisitorCarries()
		{
			Session s = Start();
			ResearchTravelManager tm = s.gm.researchTravelManager;
			s.Run("key U", "tap MainPopAction.ActiveMainPop 0 1");
			// One hundred purchases take slot 4 to level 100, and the 101st is refused as being at
			// max.
			for (int i = 0; i < 100; i++) s.Run("tap ResearchTravelSlot.BuyBtn 4");
			Assert.Equal(100, s.gm.researchTravelLevelList[4]);
			s.Run("tap ResearchTravelSlot.BuyBtn 4");
			Assert.Contains("★ 최고 레벨임!!", s.log);
			// Repeats a travel purchase and a seven-second wait at most 20 times, stopping once
			// the log shows a line with this prefix, so a leaving visitor has rolled the duty-free
			// bonus.
			for (int i = 0; i < 20 && !s.log.Any(l => l.StartsWith("면세점 확률")); i++)
				s.Run("tap ResearchTravelSlot.BuyBtn 0", "wait 7");
			GameObject eff = tm.DutyFreeGetDiaList[0];
			Assert.Equal("Duty free", eff.transform.Find("LabelText").GetComponent<UILabel>().text);
			// The bonus equals the full 500 dia a visitor carries.
			Assert.Equal("+500", eff.transform.Find("LabelValue").GetComponent<UILabel>().text);
			s.Clean();
		}

		[Fact]
		public void P5_WorkerSkillUpgradesSpendDiaAndRaiseValues()
		{
			Session s = Start();
			WalkHumanSkillUPPop pop = s.gm.walkHumanSkillUPPop;
			WalkHumanInfo max = s.gm.walkHumanInfoList[0];
			// Tapping a worker's skill button before the zoom view is open is answered with the
			// not-on-screen message rather than acting.
			Assert.Equal("WalkHumanAction 0 is not on screen", s.Run("tap WalkHumanAction.ClickSkillUpBtn 0"));
			s.Run("tap WalkHumanSkillUp.WalkHumanZoomBtn", "wait 1", "tap WalkHumanAction.ClickSkillUpBtn 0");
			Assert.True(pop.WalkSkillUPPop.activeSelf);
			Assert.Equal("LV.1 Max", pop.LabelTitle.text);
			// These four upgrades cost 100, 100, 200 and 300, leaving 1300 dia.
			s.Run("tap WalkHumanSkillUPPop.MinValUp", "tap WalkHumanSkillUPPop.MaxValUP",
				"tap WalkHumanSkillUPPop.CriticalPerValUP", "tap WalkHumanSkillUPPop.CriticalDamValUP");
			Assert.Equal(2000 - 100 - 100 - 200 - 300, s.info.dia);
			// Min goes from 2 to 4 and max from 6 to 8; each price grows by 16%, so 100 becomes
			// 116, 200 becomes 232 and 300 becomes 348.
			Assert.Equal(new long[] { 4, 8, 116, 116, 232, 348 }, new[] { max.minValue, max.maxValue, max.minPrice, max.maxPrice, max.criticalPerPrice, max.criticalDamPrice });
			Assert.Equal(6f, max.criticalPerValue);
			Assert.Equal("Critical power : 2.1x", pop.CriticalDam_LabelInfo.text);

			// the minimum must stay below the maximum: 6 + 2 reaches 8
			s.Run("tap WalkHumanSkillUPPop.MinValUp", "tap WalkHumanSkillUPPop.MinValUp");
			// The first tap raises min from 4 to 6 for 116; the second is refused because 6 + 2
			// would reach the max of 8, and the popup explains why.
			Assert.Equal(6, max.minValue);
			Assert.Equal(1300 - 116, s.info.dia);
			Assert.Equal("Min must stay below Max\nRaise Max first", pop.No_MinValUp_LabelInfo.text);

			// Closing the popup and the zoom view hides the workers' skill buttons again.
			s.Run("tap WalkHumanSkillUPPop.DisablePop", "tap WalkHumanSkillUp.WalkHumanZoomBtn");
			Assert.False(pop.WalkSkillUPPop.activeSelf);
			Assert.Equal("WalkHumanAction 1 is not on screen", s.Run("tap WalkHumanAction.ClickSkillUpBtn 1"));
			s.Clean();
		}

		[Fact]
		public void P5_TenDigitPriceKeepsThreeDigitsAndShortDiaIsRefused()
		{
			Session s = Start();
			WalkHumanInfo max = s.gm.walkHumanInfoList[0];
			// A price far above 2000 dia, so the first MaxValUP tap is refused and changes
			// nothing.
			max.maxPrice = 1100000000;
			s.Run("tap WalkHumanSkillUp.WalkHumanZoomBtn", "wait 1", "tap WalkHumanAction.ClickSkillUpBtn 0", "tap WalkHumanSkillUPPop.MaxValUP");
			Assert.Equal(2000, s.info.dia);
			Assert.Equal(6, max.maxValue);
			Assert.Equal(1100000000, max.maxPrice);
			// 1,100,000,000 + 16% = 1,276,000,000, kept to three digits
			s.Run("key U", "tap WalkHumanSkillUPPop.MaxValUP");
			Assert.Equal(8, max.maxValue);
			Assert.Equal(1270000000, max.maxPrice);
			Assert.Equal("1,270,000,000", s.gm.walkHumanSkillUPPop.MaxValUp_LabelPrice.text);
			s.Clean();
		}

		[Fact]
		public void P5_WorkersStrikeAndATapOnTheSignEndsIt()
		{
			// a strike comes at one check 90 to 120 s after start, 30% a worker: take the first game that has one
			Session s = null;
			WalkHumanAction striker = null;
			// Tries seeds 1 to 19 and keeps the first session in which a worker is on strike after
			// 120 s.
			for (int seed = 1; striker == null && seed < 20; seed++)
			{
				s = Start(seed);
				// No worker is striking yet, so a tap on its end-strike sign is answered with the
				// not-on-screen message.
				Assert.Equal("WalkHumanAction 0 is not on screen", s.Run("tap WalkHumanAction.endStrike 0"));
				s.Run("wait 120");
				striker = s.gm.walkHumanManager.walkHumanList.Select(w => w.GetComponent<WalkHumanAction>()).FirstOrDefault(w => w.strikeFlag);
			}
			Assert.True(striker.StrikeObj.activeSelf);
			Assert.Equal("On strike", striker.strikeLabel.text);
			s.Run("wait 10");
			// Ten seconds into the strike the worker no longer takes clicks; ending the strike
			// turns its collider back on.
			Assert.False(striker.GetComponent<Collider>().enabled);
			s.Run("tap WalkHumanAction.endStrike " + striker.slotNum);
			Assert.False(striker.strikeFlag);
			Assert.False(striker.StrikeObj.activeSelf);
			Assert.True(striker.GetComponent<Collider>().enabled);
			Assert.Contains("파업을 끔", s.log);
			s.Clean();

			// a worker whose first roll failed is checked again (30% every 90 to 120 s): it strikes within 40 minutes
			WalkHumanAction calm = s.gm.walkHumanManager.walkHumanList.Select(w => w.GetComponent<WalkHumanAction>()).First(w => w != striker && w.gameObject.activeSelf && !w.strikeFlag);
			// Waits at most forty one-minute steps for the calm worker to strike.
			for (int i = 0; i < 40 && !calm.strikeFlag; i++) s.Run("wait 60");
			Assert.True(calm.strikeFlag);
			s.Clean();
		}

		[Fact]
		public void P6_GemsMeetWorkersAndPayDiaOrRuby()
		{
			Session s = Start();
			WalkHumanInfo max = s.gm.walkHumanInfoList[0];
			s.Run("wait 40");
			// After 40 s the workers' touches on gems have raised dia, and the effect label shows
			// the gain with thousands separators.
			Assert.True(s.info.dia > 2000);
			Assert.Equal("+" + (s.info.dia - 2000).ToString("n0"), s.gm.createDiaRuby.PlusWaterEff_LabelEff.text);
			Assert.True(max.nowExp > 0);
			// ten touches level a worker up, which raises both its bounds
			s.Run("wait 45");
			Assert.Equal(2, max.level);
			Assert.Equal(new long[] { 4, 8 }, new[] { max.minValue, max.maxValue });
			Assert.Equal("LV.2", s.gm.walkHumanManager.walkHumanList[0].GetComponent<WalkHumanAction>().levelLabel.text);

			s.Run("key U", "tap MainPopAction.ActiveMainPop 0 0");
			// One hundred purchases of production slot 8, then two minutes of play, are expected
			// to pay past 10,000 ruby.
			for (int i = 0; i < 100; i++) s.Run("tap ProductionSlot.BuyBtn 8");
			s.Run("wait 120");
			Assert.True(s.info.ruby > 10000);
			Assert.StartsWith("+", s.gm.createDiaRuby.PlusRubyEff_LabelEff.text);
			s.Clean();
		}

		[Fact]
		public void P7_RawWaterIsCarriedIntoTheTankUpToItsSize()
		{
			Session s = Start();
			CreateWaterChk water = s.gm.createWaterChk;
			long before = s.info.nowWater;
			bool carried = false;
			// The water move effect shows only briefly, so 40 half-second polls are ORed together
			// to catch one.
			for (int i = 0; i < 40; i++)
			{
				s.Run("wait 0.5");
				carried |= water.waterMoveList.Any(m => m.activeSelf);
			}
			Assert.True(carried);
			Assert.True(s.info.nowWater > before);
			// The label shows the level 0 value of research row 4.
			Assert.Equal("+" + s.gm.researchDic[4][0].value, s.gm.createElecChk.PlusWaterEff_Label.text);
			bool full = false;
			// Five minutes in ten-second steps: both tanks stay within their sizes, and the clean
			// tank is seen full at its starting size of 100.
			for (int i = 0; i < 30; i++)
			{
				s.Run("wait 10");
				Assert.InRange(s.info.nowWater, 0, s.info.maxWater);
				Assert.InRange(s.info.nowDirtyWater, 0, s.info.maxDirtyWater);
				full |= s.gm.resourceChk.LabelWater.text == "100 / 100";
			}
			Assert.True(full);
			s.Clean();
		}

		/// <summary>
		/// Lets play run in five-second steps, at most 100 of them, until the cart's clean or raw
		/// water button is active in the hierarchy, and returns the cart whether or not it
		/// appeared.
		/// </summary>
		static WaterSeller WaitForCart(Session s, bool dirty)
		{
			WaterSeller cart = s.gm.waterSellerManager.WaterSellerObj.GetComponent<WaterSeller>();
			for (int i = 0; i < 100 && !(dirty ? cart.DirtyWaterBtn : cart.CleanWaterBtn).activeInHierarchy; i++) s.Run("wait 5");
			return cart;
		}

		[Fact]
		public void P8_WaterSellerBuysTenthsOfCleanAndRawWater()
		{
			Session s = Start();
			WaterSellerManager m = s.gm.waterSellerManager;
			CleanWaterSellerPop clean = m.CleanWaterSellerPop.GetComponent<CleanWaterSellerPop>();
			DirtyWaterSellerPop dirty = m.DirtyWaterSellerPop.GetComponent<DirtyWaterSellerPop>();
			WaterSeller cart = WaitForCart(s, false);
			Assert.Equal("Sell", cart.CleanWaterBtnLabel.text);
			// The first Minus tap at 0% does nothing, so three Plus taps read 30%.
			s.Run("tap WaterSeller.ActiveCleanWaterPop", "tap CleanWaterSellerPop.MinusBtn", "tap CleanWaterSellerPop.PlusBtn",
				"tap CleanWaterSellerPop.PlusBtn", "tap CleanWaterSellerPop.PlusBtn");
			Assert.Equal("30%", clean.LabelNowPer.text);
			// The amount sold is 10% per step times the stock, truncated: 57 water at 30% sells
			// (long)(57 × 0.1 × 3) = 17, and the price comes from the label digits.
			long price = Digits(clean.LabelWaterPrcie.text), water = s.info.nowWater, dia = s.info.dia, sold = (long)(water * 0.1f * 3);
			Assert.Equal("Sell for " + (sold * price).ToString("n0") + " dia", clean.LabelSellInfo.text);
			s.Run("tap CleanWaterSellerPop.SellBtn");
			Assert.Equal(water - sold, s.info.nowWater);
			Assert.Equal(dia + sold * price, s.info.dia);
			// Selling closes the seller popup.
			Assert.False(m.WaterSellerPop.activeSelf);

			// on to the raw water stop: 0% stays 0%, 100% takes all of it
			WaitForCart(s, true);
			// At 0% the sale line stays empty; eleven Plus taps stop at 100%.
			s.Run("tap WaterSellerManager.ActiveDirtyPop", "tap DirtyWaterSellerPop.MinusBtn");
			Assert.Equal("0%", dirty.LabelNowPer.text);
			Assert.Equal("", dirty.LabelSellInfo.text);
			for (int i = 0; i < 11; i++) s.Run("tap DirtyWaterSellerPop.PlusBtn");
			Assert.Equal("100%", dirty.LabelNowPer.text);
			price = Digits(dirty.LabelWaterPrcie.text);
			water = s.info.nowDirtyWater;
			dia = s.info.dia;
			s.Run("tap DirtyWaterSellerPop.SellBtn");
			// A full sale empties the raw tank, pays every unit at the label price, and sends the
			// cart into the given state.
			Assert.Equal(0, s.info.nowDirtyWater);
			Assert.Equal(dia + water * price, s.info.dia);
			Assert.Equal(WaterSeller.STATE.화면바깥으로이동, cart.state);
			s.Clean();
		}

		[Fact]
		public void P8_AFullSaleIsPricedOnAllTheWaterTaken()
		{
			Session s = Start();
			CleanWaterSellerPop clean = s.gm.waterSellerManager.CleanWaterSellerPop.GetComponent<CleanWaterSellerPop>();
			WaitForCart(s, false);
			// past 2^24 a float loses the last digits: 100,000,003 x 0.1 x 10 comes back as 100,000,000
			s.info.maxWater = s.info.nowWater = 100000003;
			s.Run("tap WaterSeller.ActiveCleanWaterPop");
			for (int i = 0; i < 10; i++) s.Run("tap CleanWaterSellerPop.PlusBtn");
			// A full sale must take all 100,000,003 units and be priced on that whole amount.
			long price = Digits(clean.LabelWaterPrcie.text), water = s.info.nowWater, dia = s.info.dia;
			s.Run("tap CleanWaterSellerPop.SellBtn");
			Assert.Equal(0, s.info.nowWater);
			Assert.Equal(dia + water * price, s.info.dia);
			s.Clean();
		}

		[Fact]
		public void P9_NewsEventPaysDiaForYesRubyForNo()
		{
			Session s = Start();
			PopUpEventPop pop = s.gm.popUpEventManager.PopUpEvent_PopObj.GetComponent<PopUpEventPop>();
			// No news shows by 50 s; by 56 s one is open.
			s.Run("wait 50");
			Assert.False(pop.gameObject.activeSelf);
			s.Run("wait 6");
			Assert.True(pop.gameObject.activeSelf);
			// Finds the event whose name matches the popup title; Single throws if two share a
			// name.
			PopUpEventInfo news = s.gm.popUpEventList.Single(e => e.name == pop.LabelTitle.text);
			long dia = s.info.dia, ruby = s.info.ruby;
			s.Run("tap PopUpEventPop.YesBtn");
			// Yes pays the event's dia times the player level, and the result label shows it.
			Assert.Equal(dia + news.getDia * s.info.level, s.info.dia);
			Assert.Equal("+" + (news.getDia * s.info.level).ToString("n0"), pop.ResultLabelResult.text);
			// Once the result is shown the No button is no longer on screen.
			Assert.Equal("PopUpEventPop 0 is not on screen", s.Run("tap PopUpEventPop.NoBtn"));
			s.Run("tap PopUpEventPop.OKBtn");
			Assert.False(pop.gameObject.activeSelf);

			// Another event opens within 61 s; No pays its ruby times the player level.
			s.Run("wait 61");
			news = s.gm.popUpEventList.Single(e => e.name == pop.LabelTitle.text);
			s.Run("tap PopUpEventPop.NoBtn");
			Assert.Equal(ruby + news.getRuby * s.info.level, s.info.ruby);
			Assert.Equal("+" + (news.getRuby * s.info.level).ToString("n0"), pop.ResultLabelResult.text);
			s.Clean();
		}

		[Fact]
		public void P10_SkyObjectsDriftAcrossAndSwitchOff()
		{
			Session s = Start();
			// Gathers every object that has a BackGameObj component, active or not.
			BackGameObj[] objs = Host.Objects.Select(o => o.GetComponent<BackGameObj>()).Where(b => b != null).ToArray();
			s.Run("wait 1");
			BackGameObj flying = objs.First(b => b.gameObject.activeSelf);
			float x = flying.transform.localPosition.x;
			s.Run("wait 2");
			Assert.True(flying.transform.localPosition.x > x);
			// Steps one second at a time, at most 60, until the drifting object switches itself
			// off past x 500, while others stay active.
			for (int i = 0; i < 60 && flying.gameObject.activeSelf; i++) s.Run("wait 1");
			Assert.False(flying.gameObject.activeSelf);
			Assert.True(flying.transform.localPosition.x > 500);
			Assert.True(objs.Count(b => b.gameObject.activeSelf) > 0);
			s.Clean();
		}
	}
}
