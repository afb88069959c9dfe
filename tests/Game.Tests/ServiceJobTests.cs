using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Game.Tests
{
	/// <summary>C10-C17: ad reward, random ruby machine, cloud, Google id, start-up repairs, markers, menus, helpers.</summary>
	public class ServiceJobTests
	{
		/// <summary>
		/// Returns the first component of type T found on the listed objects; First throws if none
		/// has one.
		/// </summary>
		static T One<T>() where T : Component { return Host.Objects.Select(go => go.GetComponent<T>()).First(c => c != null); }

		/// <summary>
		/// The two values adChk takes, one for ad removal bought and one for not bought.
		/// </summary>
		const string Bought = "요요요미_광고제거_완료", NotBought = "요요요미_광고제거_안함";

		[Fact]
		public void C10_FinishedAdPaysTheRewardRestartsTheCooldownAndPayoutsGrow()
		{
			Session s = new Session();
			s.SkipIntro();
			AdsManager ads = s.gm.adsManager;
			s.Run("tap MainPopAction.ActiveMainPop 0 4", "wait 2");
			Assert.Equal("Watch ad", ads.LabelPrice.text);
			long dia = s.info.dia, ruby = s.info.ruby;
			// A finished ad pays 10,000 dia and 10 ruby and starts a cooldown, during which the
			// button refuses taps.
			Assert.Equal("", s.Run("tap UnityAds.ShowRewardedVideo", "wait 2"));
			Assert.Equal(dia + 10000, s.info.dia);
			Assert.Equal(ruby + 10, s.info.ruby);
			Assert.StartsWith("Next ad in", ads.LabelPrice.text);
			Assert.Contains("does not take taps now", s.Run("tap UnityAds.ShowRewardedVideo"));

			// after 300-310 s both payouts grow (dia by 15000-24999 rounded down to tens, ruby by 20-59) and the button opens
			s.Run("wait 320");
			// Payouts after one cooldown: dia 10,000 + 15,000..24,999 rounded down to tens gives
			// 25,000..34,990, ruby 10 + 20..59 gives 30..69.
			Assert.InRange(s.info.adDia, 25000, 34990);
			Assert.Equal(0, s.info.adDia % 10);
			Assert.InRange(s.info.adRuby, 30, 69);
			Assert.Equal(s.info.adDia.ToString("n0"), ads.LabelDia.text);
			dia = s.info.dia;
			Assert.Equal("", s.Run("tap UnityAds.ShowRewardedVideo"));
			Assert.Equal(dia + s.info.adDia, s.info.dia);
			s.Clean();
		}

		[Fact]
		public void C10_SkippedOrFailedAdPaysNothingAndTheBoughtMarkerPaysWithoutAnAd()
		{
			Session s = new Session();
			s.SkipIntro();
			s.Run("tap MainPopAction.ActiveMainPop 0 4", "wait 2");
			long dia = s.info.dia, ruby = s.info.ruby;
			// The shown counter checks below that both attempts did play an ad even though neither
			// paid.
			int shown = Advertisement.shown;
			try
			{
				foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
				{
					Advertisement.nextResult = result;
					Assert.Equal("", s.Run("tap UnityAds.ShowRewardedVideo", "wait 1.2"));
				}
			}
			finally { Advertisement.nextResult = ShowResult.Finished; }
			Assert.Equal(shown + 2, Advertisement.shown);
			Assert.Equal(dia, s.info.dia);
			Assert.Equal(ruby, s.info.ruby);

			// the paid path: only this test sets the marker; the reward comes at once and the cooldown is a third
			s.info.adChk = Bought;
			Assert.Equal("", s.Run("tap UnityAds.ShowRewardedVideo", "wait 2"));
			// The counter is unchanged: on the paid path no ad is played.
			Assert.Equal(shown + 2, Advertisement.shown);
			Assert.Equal(dia + 10000, s.info.dia);
			Assert.Equal(s.gm.textData.Texts[290].text, s.gm.adsManager.AdsSlot_LabelPrice.text);
			// The paid cooldown is about a third of 300 s, so it is still running at 90 s and open
			// again by 110 s.
			Assert.Contains("does not take taps now", s.Run("wait 90", "tap UnityAds.ShowRewardedVideo"));
			s.Run("wait 20");
			dia = s.info.dia;
			Assert.Equal("", s.Run("tap UnityAds.ShowRewardedVideo"));
			Assert.Equal(dia + 10000, s.info.dia);
			s.Clean();
		}

		[Fact]
		public void C11_RubyMachineRollsOncePaysAndCountsDownAgain()
		{
			Session s = new Session();
			s.SkipIntro();
			RandomRubyMachineManager m = s.gm.randomRubyMachineManager;
			RollingResultPop result = m.ResultPop.GetComponent<RollingResultPop>();
			// Before the countdown ends the machine's ad button is not on screen.
			Assert.Contains("not on screen", s.Run("tap UnityAds2.ShowRewardedVideo"));
			s.Run("wait 320");
			Assert.True(m.randomRubyPopBtn.activeSelf);
			Assert.False(m.TImerObj.activeSelf);
			Assert.Equal("", s.Run("tap UnityAds2.ShowRewardedVideo"));
			Assert.True(m.ActionPop.activeInHierarchy);
			long ruby = s.info.ruby;
			Assert.Equal("", s.Run("tap RollingResultPop.RollBtn"));
			Assert.True(m.ResultPop.activeInHierarchy);
			// One roll pays between 10 and 100 ruby, and the result popup shows the amount.
			Assert.InRange(result.ruby, 10, 100);
			Assert.Equal(ruby + result.ruby, s.info.ruby);
			Assert.Contains("LabelRuby: Ruby +" + result.ruby, s.Run("show ResultPop"));

			// a second roll pays nothing; the countdown runs again with the button hidden
			s.Run("tap RollingResultPop.RollBtn");
			Assert.Equal(ruby + result.ruby, s.info.ruby);
			Assert.False(m.randomRubyPopBtn.activeSelf);
			Assert.True(m.TImerObj.activeSelf);
			s.Run("tap RandomRubyMachineManager.DisableRandomRubyPop");
			Assert.False(m.RandomRubyMachinePop.activeSelf);
			// Closing the machine clears the rolled amount and its label, ready for the next
			// countdown.
			Assert.Equal(0, result.ruby);
			Assert.Equal("", result.LabelRuby.text);
			s.Run("wait 320");
			Assert.True(m.randomRubyPopBtn.activeSelf);
			s.Clean();
		}

		[Fact]
		public void C11_SkippedAdOpensNoRollAndTheBoughtMarkerOpensItWithoutAnAd()
		{
			Session s = new Session();
			s.SkipIntro();
			s.Run("wait 320");
			RandomRubyMachineManager m = s.gm.randomRubyMachineManager;
			long ruby = s.info.ruby;
			try
			{
				Advertisement.nextResult = ShowResult.Skipped;
				// A skipped ad leaves the machine closed and its ad flag unset.
				s.Run("tap UnityAds2.ShowRewardedVideo");
			}
			finally { Advertisement.nextResult = ShowResult.Finished; }
			Assert.False(m.RandomRubyMachinePop.activeSelf);
			Assert.False(m.adChk);

			int shown = Advertisement.shown;
			s.info.adChk = Bought;
			// With the bought marker, a tap opens the roll without playing an ad.
			s.Run("tap UnityAds2.ShowRewardedVideo", "tap RollingResultPop.RollBtn");
			Assert.Equal(shown, Advertisement.shown);
			Assert.InRange(s.info.ruby - ruby, 10, 100);
			s.Clean();
		}

		[Fact]
		public void C12_CloudLoadReturnsTheSavedMarker()
		{
			Session s = new Session();
			s.SkipIntro();
			s.Run("tap PauseManager.ActivePausePop", "tap CloudSaveLoad.CloudLoad");
			// Loading before anything was saved leaves the not-bought marker in place.
			Assert.Equal(NotBought, s.info.adChk); // nothing kept yet: nothing changes
			s.info.adChk = Bought; // a test of the paid path sets the marker itself
			s.Run("tap CloudSaveLoad.CloudSave");
			s.Clean();

			// A new session on the same save folder starts with the not-bought marker until a
			// cloud load brings back the saved one.
			Session t = new Session(folder: s.folder);
			t.SkipIntro();
			Assert.Equal(NotBought, t.info.adChk);
			t.Run("tap PauseManager.ActivePausePop", "tap CloudSaveLoad.CloudLoad");
			Assert.Equal(Bought, t.info.adChk);
			t.Clean();
		}

		[Fact]
		public void C13_GoogleIdLabelShowsTheId()
		{
			Session s = new Session();
			s.SkipIntro();
			s.info.googleId = "player-7";
			s.Run("tap PauseManager.ActivePausePop", "tap GoogleIdUI.ViewGoogleIdUi");
			Assert.Contains("LabelGoogleId: player-7", s.Run("show PanelPausePop"));
			s.Clean();
		}

		[Fact]
		public void C14_StartUpFlipsHugeNegativeDiaAndResetsTheTank()
		{
			Session s = new Session();
			s.SkipIntro();
			s.info.dia = -200000000000;
			s.info.maxWater = 7;
			// Key S saves the values so the next session on this folder reads them at start-up.
			s.Run("key S");

			Session t = new Session(folder: s.folder);
			// A negative dia this large is turned positive on load, while -5000 below is kept as
			// it is.
			Assert.Equal(200000000000, t.info.dia);
			t.SkipIntro();
			t.Run("wait 2");
			// The tank size is reset from research row 5 at its current level, and the water label
			// shows 0 / 100.
			Assert.Equal((int)t.gm.researchDic[5][t.gm.researchLevelList[5]].value, t.info.maxWater);
			Assert.Contains("LabelWater 0 / 100", t.Run("show ResourceChk"));
			t.info.dia = -5000;
			t.Run("key S");
			t.Clean();

			Session u = new Session(folder: s.folder);
			Assert.Equal(-5000, u.info.dia);
			u.Clean();
		}

		[Fact]
		public void C15_MarkersShowWhileAnyUpgradeOfTheirGroupIsAffordable()
		{
			Session s = new Session();
			s.SkipIntro();
			BuyChkAction chk = s.gm.mainPopAction.GetComponent<BuyChkAction>();
			s.Run("wait 3.5");
			// With 2000 dia every marker shows.
			Assert.True(chk.Label1.activeSelf && chk.Label2.activeSelf && chk.Label3.activeSelf);

			// 110 dia: production tier 1 (100) and research tier 0 (100) are affordable; no drone, travel or building is
			s.Run("tap MainPopAction.ActiveMainPop 0 0", "tap ProductionSlot.BuyBtn 0", "tap ProductionSlot.BuyBtn 0", "tap ProductionSlot.BuyBtn 0");
			Assert.Equal(110, s.info.dia);
			s.Run("wait 3.5");
			Assert.True(chk.Label1.activeSelf);
			Assert.True(chk.Label2.activeSelf);
			Assert.False(chk.Label3.activeSelf);
			// Slot 1 costs 100, leaving 10 dia, which affords nothing, so both markers hide.
			s.Run("tap ProductionSlot.BuyBtn 1", "wait 3.5");
			Assert.Equal(10, s.info.dia);
			Assert.False(chk.Label1.activeSelf || chk.Label2.activeSelf);
			s.Clean();
		}

		[Fact]
		public void C16_MainMenuOpensOnePopupAtATimeAndPauseMenuOpensAndCloses()
		{
			Session s = new Session();
			s.SkipIntro();
			MainPopAction menu = s.gm.mainPopAction;
			Assert.NotNull(menu.Btn6_Obj.GetComponent<WalkHumanSkillUp>());
			s.Run("tap MainPopAction.ActiveMainPop 0 0");
			Assert.True(menu.mainPopList[0].activeSelf);
			s.Run("tap MainPopAction.ActiveMainPop 0 1");
			Assert.False(menu.mainPopList[0].activeSelf);
			Assert.True(menu.mainPopList[1].activeSelf);
			// Opening a second popup closes the first; activeNum holds the open index and reads -1
			// once closed.
			Assert.Equal(1, menu.activeNum);
			s.Run("tap MainPopAction.CloseMainPop");
			Assert.False(menu.mainPopList[1].activeSelf);
			Assert.Equal(-1, menu.activeNum);

			GameObject pause = s.gm.pauseManager.PanelPausePop;
			s.Run("tap PauseManager.ActivePausePop");
			Assert.True(pause.activeSelf);
			Assert.Equal("", s.Run("tap PauseManager.DisablePausePop"));
			Assert.False(pause.activeSelf);
			// After closing, the pause popup's close button is not on screen.
			Assert.Contains("not on screen", s.Run("tap PauseManager.DisablePausePop"));
			s.Clean();
		}

		[Fact]
		public void C17_SmallHelpersDoWhatTheirLinesSay()
		{
			Session s = new Session();
			s.SkipIntro();
			Assert.Equal(60, Application.targetFrameRate);
			Assert.Equal(0, QualitySettings.vSyncCount);
			Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

			GameObject eff = One<DefaultManager>().GameSaveEff;
			s.Run("tap DefaultManager.ViewGameSaveEff");
			Assert.True(eff.activeSelf);
			s.Run("wait 1.1");
			Assert.False(eff.activeSelf);
			// Tapping the effect's own disable hides it at once, without waiting.
			s.Run("tap DefaultManager.ViewGameSaveEff", "tap DisableEff.DisableObj");
			Assert.False(eff.activeSelf);

			s.Run("tap PauseManager.ActivePausePop", "tap SubPopManager.DisableAllPop");
			Assert.False(s.gm.pauseManager.PanelPausePop.activeSelf);

			s.Run("wait 10");
			// A tip is showing by ten seconds in, and its disable tap removes it.
			Assert.Contains("LabelTip", s.Run("show GameTip"));
			s.Run("tap DisableGameObj.DisableObj");
			Assert.DoesNotContain("LabelTip", s.Run("show GameTip"));

			// Exp set five short of the maximum; key E then opens the level-up popup, which its
			// button closes.
			s.info.nowExp = s.info.maxExp - 5;
			s.Run("key E");
			Assert.True(s.gm.exp.BuildLevelUpPop.activeSelf);
			s.Run("tap DisableObj.DisableObjBtn");
			Assert.False(s.gm.exp.BuildLevelUpPop.activeSelf);

			UIViewport viewport = One<UIViewport>();
			Camera cam = viewport.GetComponent<Camera>();
			Assert.True(cam.enabled);
			Assert.True(cam.rect.width > 0 && cam.rect.height > 0);
			// The camera's orthographic size tracks the viewport height, to three decimals.
			Assert.Equal(cam.rect.height, cam.orthographicSize, 3);
			// With its top-left anchor inactive the viewport turns the camera off within a tenth
			// of a second.
			viewport.topLeft.gameObject.SetActive(false);
			s.Run("wait 0.1");
			Assert.False(cam.enabled);
			s.Clean();
		}
	}
}
