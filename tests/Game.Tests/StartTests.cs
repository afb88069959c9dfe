/*
 * Checks how the game starts through Session. With the network, every data table loads with fixed
 * row counts, and the game plays past the intro without logging an exception. The tables read the
 * same under a comma-decimal culture. Offline, only the warning panel appears and nothing loads.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void C1_StartWithNetworkFillsEveryListAndRuns()
		{
			Session s = new Session();
			GameManager gm = s.gm;
			Assert.Equal(9, gm.productionDic.Count);
			Assert.Equal(4, gm.productionDronDic.Count);
			Assert.Equal(10, gm.researchDic.Count);
			Assert.Equal(5, gm.researchTravelDic.Count);
			Assert.Equal(10, gm.buildDic.Count);
			foreach (var places in new[] { gm.place_1_Dic, gm.place_2_Dic, gm.place_3_Dic, gm.place_4_Dic, gm.place_5_Dic,
				gm.place_6_Dic, gm.place_7_Dic, gm.place_8_Dic, gm.place_9_Dic })
				Assert.Equal(8, places.Count);
			// A fresh data folder starts the first production at level 1 and the second at 0.
			Assert.Equal(1, gm.productionLevelList[0]);
			Assert.Equal(0, gm.productionLevelList[1]);
			Assert.False(gm.PanelNetWarkChk.activeSelf);
			s.SkipIntro();
			s.Run("wait 900");
			s.Clean();

			// a device that writes decimals with a comma reads the tables the same; sub-explanations come from their own (empty) column
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			// The finally restores the culture even if startup throws, so later tests in the same
			// process are not left on de-DE.
			try { gm = new Session().gm; } finally { CultureInfo.CurrentCulture = culture; }
			// Matching these exact decimals under de-DE shows the tables' decimals do not follow
			// the current culture.
			Assert.Equal(10.5f, gm.productionDic[1][1].value);
			Assert.Equal(2.98f, gm.researchDic[3][1].value);
			Assert.Equal(0.1f, gm.researchTravelDic[2][1].value);
			Assert.Equal(new[] { "", "", "", "" }, new[] { gm.productionDic[0][1].subExplanation, gm.productionDronDic[0][1].subExplanation,
				gm.researchDic[0][1].subExplanation, gm.researchTravelDic[0][1].subExplanation });
		}

		[Fact]
		public void C2_StartOfflineShowsTheWarningAndLoadsNothing()
		{
			Session s = new Session(offline: true);
			Assert.True(s.gm.PanelNetWarkChk.activeSelf);
			Assert.Empty(s.gm.productionDic);
			Assert.Null(s.gm.textData);
		}
	}
}
