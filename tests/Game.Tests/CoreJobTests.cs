/*
 * Checks the core loops through the scripted Session: the save in myFile.txt, the developer keys,
 * the resource bar, experience and level-ups, the intro story, timed tips and coupons. Bar reads
 * the four resource labels and Want formats the GameInfo values the same way, so comparing them
 * shows whether the bar matches the stored values. Several tests save with key S, through the
 * autosave, or through a coupon, and then call Clean. They then open a second Session on s.folder
 * to see what survives a restart.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class CoreJobTests
	{
		/// <summary>
		/// Joins the dia, ruby, water and human labels with '|' in the same order Want uses.
		/// </summary>
		static string Bar(Session s)
		{
			ResourceChk r = s.gm.resourceChk;
			return r.LabelDia.text + "|" + r.LabelRuby.text + "|" + r.LabelWater.text + "|" + r.LabelHuman.text;
		}

		/// <summary>
		/// Formats with 'n0' (group separators, no decimals) and writes water and humans as now /
		/// max, e.g. 12 / 100.
		/// </summary>
		static string Want(Session s)
		{
			GameInfo g = s.info;
			return g.dia.ToString("n0") + "|" + g.ruby.ToString("n0") + "|" + g.nowWater.ToString("n0") + " / " + g.maxWater.ToString("n0")
				+ "|" + g.nowHuman.ToString("n0") + " / " + g.maxHuman.ToString("n0");
		}

		[Fact]
		public void C3_SaveThenRestartRestoresThePlayersProgress()
		{
			Session s = new Session();
			s.SkipIntro();
			// Production slot 0 goes to level 2 and slot 1 to level 1, research 5 and the bridge
			// reach level 1, a coupon is redeemed, and key S saves all of it.
			s.Run("wait 5", "key U", "tap MainPopAction.ActiveMainPop 0 0", "tap ProductionSlot.BuyBtn 0", "tap ProductionSlot.BuyBtn 1",
				"tap MainPopAction.ActiveMainPop 0 1", "tap ResearchSlot.BuyBtn 5", "tap MainPopAction.ActiveMainPop 0 2", "tap BuildBridgeSlot.BuyBtn 0",
				"tap PauseManager.ActivePausePop", "tap CooponManager.ActiveObj", "type <COUPON_CODE_03>", "tap CooponManager.InputCodeBtn", "key S");
			long dia = s.info.dia;
			s.Clean();

			Session t = new Session(folder: s.folder);
			Assert.Equal(dia, t.info.dia);
			// Key U sets ruby to 10,000 (as C4 checks), so the extra 5 was earned later in the run
			// and has to survive the restart.
			Assert.Equal(10005, t.info.ruby);
			Assert.Equal(new[] { 2, 1 }, t.gm.productionLevelList.Take(2));
			Assert.Equal(1, t.gm.researchLevelList[5]);
			Assert.Equal(1, t.gm.buildBridgeLevel);
			Assert.True(t.gm.cooponFlagList[2]);
			// The loaded dia must also reach the bar's label, not only GameInfo.
			Assert.Equal(dia.ToString("n0"), t.gm.resourceChk.LabelDia.text);
			t.Clean();
		}

		[Fact]
		public void C3_EverySavedFieldComesBackOnRestart()
		{
			Session s = new Session();
			s.SkipIntro();
			s.Run("key S");
			// every saved value changed in the file (flags flipped, numbers raised); the marker, planet ownership and firstSet kept
			string file = Path.Combine(s.folder, "myFile.txt");
			string[] lines = File.ReadAllLines(file);
			// Each line is a tab-separated name and value. firstSet, adChk and the BuyChk fields
			// are left unchanged, so the save marker and planet ownership keep their meaning.
			for (int i = 0; i < lines.Length; i++)
			{
				string[] kv = lines[i].Split('\t');
				if (kv[0] == "firstSet" || kv[0] == "adChk" || kv[0].EndsWith("BuyChk")) continue;
				string v = kv[1];
				// Values change by type: booleans are flipped, whole numbers are raised by 1, and
				// anything else is read as an invariant-culture float and raised by 1.5.
				// InvariantCulture keeps the decimal point a '.' on both read and write, whatever
				// the machine's locale.
				if (bool.TryParse(v, out bool b)) v = (!b).ToString();
				else if (long.TryParse(v, out long l)) v = (l + 1).ToString();
				else v = (float.Parse(v, CultureInfo.InvariantCulture) + 1.5f).ToString(CultureInfo.InvariantCulture);
				lines[i] = kv[0] + "\t" + v;
			}
			File.WriteAllLines(file, lines);

			Session t = new Session(folder: s.folder);
			// Loading the edited file and saving again must give the same number of lines in the
			// same order, because the lines are compared index by index.
			t.Run("key S");
			string[] again = File.ReadAllLines(file);
			Assert.Equal(lines.Length, again.Length);
			// what the first frame moves by design: the stock price drift, research tier 0's tank size, a worker's first exp
			string[] moved = lines.Where((l, i) => l != again[i]).Select(l => l.Split('\t')[0]).ToArray();
			Assert.All(moved, tag => Assert.True(tag.EndsWith("currentPrice") || tag == "maxDirtyWater" || tag == "nowExp", tag));
			t.Clean();
		}

		[Fact]
		public void C3_KeyLReloadsTheSaveAndTheGameSavesItselfAfter600Seconds()
		{
			Session s = new Session();
			s.SkipIntro();
			string file = Path.Combine(s.folder, "myFile.txt");
			// L with no save yet changes nothing
			long dia = s.info.dia;
			// Key U adds 4,620,000,000,050 dia, and the key L that follows finds no file, so the
			// gain stays.
			s.Run("key U", "key L");
			Assert.Equal(dia + 4620000000050L, s.info.dia);
			// There is no file after 590 s and there is one by 605 s, which places the game's own
			// save at about 600 s. firstSet is true afterwards.
			s.Run("wait 590");
			Assert.False(File.Exists(file));
			s.Run("wait 15");
			Assert.True(File.Exists(file));
			Assert.True(s.info.firstSet);

			long saved = long.Parse(File.ReadAllLines(file).First(l => l.StartsWith("dia\t")).Substring(4));
			// Key D zeroes dia and ruby, so after key L the values come from the file: the saved
			// dia and the 10,000 ruby key U set before the autosave. Bar equal to Want shows that
			// the load also redraws the bar.
			s.Run("key D", "key L");
			Assert.Equal(saved, s.info.dia);
			Assert.Equal(10000, s.info.ruby);
			Assert.Equal(Want(s), Bar(s));
			s.Clean();
		}

		[Fact]
		public void C4_DeveloperKeysChangeWhatTheirLinesSay()
		{
			Session s = new Session();
			s.SkipIntro();
			long exp = s.info.nowExp;
			// Key E adds 5 experience.
			s.Run("key E");
			Assert.Equal(exp + 5, s.info.nowExp);
			long dia = s.info.dia;
			s.Run("key U", "key U");
			// Two presses of key U add the dia twice but leave ruby at 10,000, so key U sets ruby
			// rather than adding to it.
			Assert.Equal(dia + 2 * 4620000000050L, s.info.dia);
			Assert.Equal(10000, s.info.ruby);
			Assert.Equal(s.info.dia.ToString("n0"), s.gm.resourceChk.LabelDia.text);
			s.Run("key D");
			// After key D the bar starts with '0|0', meaning both the dia and ruby labels show
			// zero.
			Assert.Equal("0|0", Bar(s).Substring(0, 3));
			Assert.Equal(0, s.info.dia + s.info.ruby);
			s.Run("key A");
			// Key A sets the tax timer to 298.
			Assert.Equal(298f, s.info.taxTimer);
			s.Clean();
		}

		[Fact]
		public void C5_ResourceBarFollowsDiaRubyWaterAndSpending()
		{
			Session s = new Session();
			// The bar matches GameInfo even before the intro is skipped.
			Assert.Equal(Want(s), Bar(s));
			s.SkipIntro();
			s.Run("wait 30");
			Assert.Equal(Want(s), Bar(s));
			// After 30 s of play the water label has moved off 0 / 100.
			Assert.NotEqual("0 / 100", s.gm.resourceChk.LabelWater.text);
			s.Run("tap MainPopAction.ActiveMainPop 0 0", "tap ProductionSlot.BuyBtn 0");
			Assert.Equal(2, s.gm.productionLevelList[0]);
			Assert.Equal(Want(s), Bar(s));
			s.Run("tap PauseManager.ActivePausePop", "tap CooponManager.ActiveObj", "type <COUPON_CODE_01>", "tap CooponManager.InputCodeBtn");
			Assert.Equal(Want(s), Bar(s));
			// This coupon's 5 ruby shows on the bar at once.
			Assert.Equal("5", s.gm.resourceChk.LabelRuby.text);
			s.Clean();
		}

		[Fact]
		public void C6_ExperienceFillsTheBarAndALevelUpIsReported()
		{
			Session s = new Session();
			s.SkipIntro();
			Exp exp = s.gm.exp;
			// The bar fill of 0.495 for 490 + 5 = 495 experience means a target of 1000. The
			// player is still level 1 and nothing has been reported.
			s.info.nowExp = 490;
			s.Run("key E");
			Assert.Equal(0.495f, exp.expBarSprite.fillAmount, 3);
			Assert.Equal("1", exp.levelLabel.text);
			Assert.Empty(Social.reported);
			// 995 + 5 reaches the 1000 target. The level becomes 2, experience returns to 0, the
			// target rises 1.25 times to 1250, the level-up popup appears and level 2 is reported
			// to Social.
			s.info.nowExp = 995;
			s.Run("key E");
			Assert.Equal(2, s.info.level);
			Assert.Equal("2", exp.levelLabel.text);
			Assert.Equal(0, s.info.nowExp);
			Assert.Equal(1250, s.info.maxExp);
			Assert.True(exp.BuildLevelUpPop.activeSelf);
			Assert.Equal(new[] { 2L }, Social.reported.Select(r => r.Value));
			// the popup closes on a tap; the target stops at ten trillion
			s.Run("tap DisableObj.DisableObjBtn");
			Assert.False(exp.BuildLevelUpPop.activeSelf);
			// 9,000,000,000,000 × 1.25 would be 11.25 trillion, so the new target is capped at
			// 10,000,000,000,000 while level 3 is still reported.
			s.info.maxExp = 9000000000000;
			s.info.nowExp = 8999999999995;
			s.Run("key E");
			Assert.Equal(10000000000000, s.info.maxExp);
			Assert.Equal(new[] { 2L, 3L }, Social.reported.Select(r => r.Value));
			s.Clean();
		}

		[Fact]
		public void C7_SevenTapsShowTheStoryThenTimeRunsAgain()
		{
			Session s = new Session();
			// The intro runs at a 0.01 time scale. Each of the seven pages keeps it there, and the
			// last tap sets it back to 1.
			Assert.Equal(0.01f, Time.timeScale);
			string[] story = { "A new planet awaits you.", "Workers gather gems on the line.", "Clean water keeps them working.",
				"Sell water and gems to grow.", "Build a town on the island.", "Then buy colonies and planets.", "Good luck boss!" };
			for (int i = 0; i < 7; i++)
			{
				// Carriage returns are removed so the expected newline matches whichever line
				// ending the label uses.
				Assert.Contains("textLabel: " + story[i] + "\n", s.Run("show PanelIntro").Replace("\r", ""));
				Assert.Equal(0.01f, Time.timeScale);
				s.Run("tap GameIntro.IntroBackSpriteBtn");
			}
			Assert.Equal(1f, Time.timeScale);
			// Once the intro has closed, its button is off screen and the tap is refused.
			Assert.Equal("GameIntro 0 is not on screen", s.Run("tap GameIntro.IntroBackSpriteBtn"));
			s.Clean();
		}

		[Fact]
		public void C8_TipsComeAfterTenSecondsThenEvery150AndGoOnAfterARestart()
		{
			Session s = new Session();
			s.SkipIntro();
			// The first tip appears between 9 and 11 s and sets tipNum to 1.
			s.Run("wait 9");
			Assert.DoesNotContain("LabelTip", s.Run("show GameTip"));
			s.Run("wait 2");
			Assert.Contains("LabelTip: Tip: Workers collect gems on the line.", s.Run("show GameTip"));
			Assert.Equal(1, s.info.tipNum);
			// tipNum is still 1 at 151 s. By 162 s the second tip shows, 150 s after the first,
			// and key S saves the count.
			s.Run("wait 140");
			Assert.Equal(1, s.info.tipNum);
			s.Run("wait 11", "key S");
			Assert.Contains("LabelTip: Tip: Gems pay even if they reach the end.", s.Run("show GameTip"));
			s.Clean();

			Session t = new Session(folder: s.folder);
			t.SkipIntro();
			// After the restart the first tip again waits about 10 s, but it carries on at tip 3.
			// Its label joins text entries 390 and 393.
			t.Run("wait 11");
			Assert.Equal(3, t.info.tipNum);
			Assert.Contains("LabelTip: " + t.gm.textData.Texts[390].text + t.gm.textData.Texts[393].text, t.Run("show GameTip"));
			t.Clean();
		}

		[Fact]
		public void C9_ACouponPaysOnceIsSavedAndBadCodesAreRefused()
		{
			Session s = new Session();
			s.SkipIntro();
			// opened before CooponManager's 3 s label delay ends
			s.Run("wait 1", "tap PauseManager.ActivePausePop");
			Assert.True(s.gm.pauseManager.PanelPausePop.activeSelf);
			s.Run("tap CooponManager.ActiveObj");
			Assert.False(s.gm.pauseManager.PanelPausePop.activeSelf);
			Assert.True(s.gm.cooponManager.PanelCooponPop.activeSelf);
			UILabel label = s.gm.cooponManager.InputLabel;
			Assert.Equal("Enter code", label.text);

			long dia = s.info.dia, ruby = s.info.ruby;
			// This code pays 100,000 dia and 50 ruby once and sets coupon flag 1. Pressing again
			// with the same text gives 'Code already used' and no second payout.
			s.Run("type <COUPON_CODE_02>", "tap CooponManager.InputCodeBtn");
			Assert.Equal("Dia +100,000    Ruby +50", label.text);
			Assert.Equal(dia + 100000, s.info.dia);
			Assert.Equal(ruby + 50, s.info.ruby);
			Assert.True(s.gm.cooponFlagList[1]);
			s.Run("tap CooponManager.InputCodeBtn");
			Assert.Equal("Code already used", label.text);
			Assert.Equal(ruby + 50, s.info.ruby);
			// A code not in the game's list is refused as invalid.
			s.Run("type COUPON_CODE_02", "tap CooponManager.InputCodeBtn");
			Assert.Equal("Invalid code", label.text);
			s.Run("tap CooponManager.DisableObj");
			Assert.False(s.gm.cooponManager.PanelCooponPop.activeSelf);
			s.Clean();

			// saved at once: after a restart the code still counts as used
			Session t = new Session(folder: s.folder);
			t.SkipIntro();
			// No key S ran before Clean, so the used flag must have been saved at redemption, and
			// ruby stays at the first payout.
			t.Run("wait 5", "tap PauseManager.ActivePausePop", "tap CooponManager.ActiveObj", "type <COUPON_CODE_02>", "tap CooponManager.InputCodeBtn");
			Assert.Equal("Code already used", t.gm.cooponManager.InputLabel.text);
			Assert.Equal(ruby + 50, t.info.ruby);
			t.Clean();
		}
	}
}
