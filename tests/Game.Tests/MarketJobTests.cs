/*
 * Exercises the bank (K1) and stock (K2) buildings. Each test starts with a set amount of dia,
 * builds through the build tab and waits for the building's open window. It then taps through the
 * deposit, loan, buy and sell popups and checks dia and the building's fields. Started fixes dia
 * after 5 s of play so the percentage buttons land on known amounts. Build and WaitOpen are the
 * shared steps. Two tests restart a Session on the same folder to check what the bank keeps.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>K1 bank and K2 stock market: each building is put up through the build shop (job B3), then traded in its open window.</summary>
	public class MarketJobTests
	{
		/// <summary>Opens one more bridge stage and builds the type (3 bank, 4 stock) on plot n; returns the building's open-window button.</summary>
		static GameObject Build(Session s, int type, int n)
		{
			// The four replies are joined, so the result is empty only if no tap was refused.
			Assert.Equal("", s.Run("tap MainPopAction.ActiveMainPop 0 2", "tap BuildBridgeSlot.BuyBtn", "tap BuildSlot.BuildBtn " + type, "tap BuildGameSlot.CallBuild " + n));
			// The returned button sits under the plot's slot, on the Bank or the Stock branch
			// depending on the type.
			return s.gm.buildManager.BuildObjSlots.transform.Find("BuildGameSlot" + n + (type == 3 ? "/Bank/BankBtn/OpenBtn" : "/Stock/StockBtn/OpenBtn")).gameObject;
		}

		static void WaitOpen(Session s, GameObject open)
		{
			// Polls in one-second steps for up to 120 s and fails if the window has not opened by
			// then.
			for (int i = 0; i < 120 && !open.activeInHierarchy; i++) s.Run("wait 1");
			Assert.True(open.activeInHierarchy);
		}

		static Session Started(long dia)
		{
			Session s = new Session();
			s.SkipIntro();
			s.Run("wait 5");
			// Dia is set after the first 5 s, so the build costs and percentage buttons work from
			// this known amount.
			s.info.dia = dia;
			return s;
		}

		[Fact]
		public void K1_BankDepositWithdrawLoanRepayAndSettlement()
		{
			Session s = Started(1000000);
			BuildBankPop bank = s.gm.buildBankPop;
			GameObject open = Build(s, 3, 0);
			// Before the window opens the bank button is not on screen, so the tap is refused.
			Assert.Contains("not on screen", s.Run("tap BuildBankPop.AcitiveBankPop"));
			WaitOpen(s, open);
			Assert.Equal("", s.Run("tap BuildBankPop.AcitiveBankPop"));
			Assert.True(bank.BankFirstPop.activeInHierarchy);

			// deposit 20% (whole hundreds), withdraw 10% of it
			long deposit = s.info.dia / 100 * 20;
			// Two Plus taps pick 20% in whole hundreds, dia / 100 × 20, so 987,654 dia would
			// deposit 9,876 × 20 = 197,520.
			s.Run("tap BuildBankPop.GiveDiaPopActive", "tap BuildBankGiveDiaPop.PlusBtn", "tap BuildBankGiveDiaPop.PlusBtn");
			long dia = s.info.dia;
			s.Run("tap BuildBankGiveDiaPop.GiveDiaBtn");
			Assert.Equal(deposit, s.gm.buildBank.InDia);
			Assert.Equal(dia - deposit, s.info.dia);
			Assert.Equal(deposit.ToString("n0"), bank.LabelInDiaInfoValue.text);
			// One Plus tap on the withdraw side takes back 10% of the deposit in whole hundreds,
			// deposit / 100 × 10.
			s.Run("tap BuildBankPop.FirstPopActive", "tap BuildBankPop.GetDiaPopActive", "tap BuildBankGetDiaPop.PlusBtn");
			dia = s.info.dia;
			s.Run("tap BuildBankGetDiaPop.GetDiaBtn");
			Assert.Equal(deposit - deposit / 100 * 10, s.gm.buildBank.InDia);
			Assert.Equal(dia + deposit / 100 * 10, s.info.dia);

			// unlock the loans, borrow 10% of ten times the dia, repay half
			s.Run("tap BuildBankPop.FirstPopActive", "tap BuildBankPop.UpgradeBtn");
			Assert.False(bank.CapitalLock.activeSelf);
			long loan = s.info.dia * 10 / 100 * 10;
			s.Run("tap BuildBankPop.GetCapitalPopActive", "tap BuildGetCapitalDia.PlusBtn");
			dia = s.info.dia;
			s.Run("tap BuildGetCapitalDia.GiveDiaBtn");
			Assert.Equal(loan, s.gm.buildBank.capitalDia);
			Assert.Equal(dia + loan, s.info.dia);
			s.Run("tap BuildBankPop.FirstPopActive", "tap BuildBankPop.GiveCapitalPopActive");
			// Five Plus taps repay 50% of the loan, loan / 100 × 50.
			for (int i = 0; i < 5; i++) s.Run("tap BuildBankGiveCapitalDia.PlusBtn");
			dia = s.info.dia;
			s.Run("tap BuildBankGiveCapitalDia.GiveDiaBtn");
			Assert.Equal(loan - loan / 100 * 50, s.gm.buildBank.capitalDia);
			Assert.Equal(dia - loan / 100 * 50, s.info.dia);

			// the window ends (popup closed), then the 300 s settlement: interest into moreDia, loan interest charged
			s.Run("wait 100");
			Assert.False(bank.BankPop.activeSelf);
			Assert.False(open.activeSelf);
			// Stops just before the 300 s settlement so that the deposit, loan and rates in force
			// can be captured first.
			BuildBank b = s.gm.buildBank;
			while (b.bankInfoTime < 299) s.Run("wait 1");
			long inDia = b.InDia, capital = b.capitalDia;
			int interestPer = b.interestPer, capitalPer = b.capitalPer;
			s.Run("wait 1.1");
			// The settlement puts InDia / 100 × interestPer into moreDia and shows the loan charge
			// of capital / 100 × capitalPer. The rates afterwards lie within -5 to 5 and 15 to 40.
			Assert.Equal(inDia / 100 * interestPer, b.moreDia);
			Assert.Contains((capital / 100 * capitalPer).ToString("n0"), bank.LabelBankCapitalEff.GetComponent<UILabel>().text);
			Assert.InRange(b.interestPer, -5, 5);
			Assert.InRange(b.capitalPer, 15, 40);

			// the rates drift while the bank is closed, and its rate labels follow
			interestPer = b.interestPer; capitalPer = b.capitalPer;
			// Waits up to 300 s for either rate to change. The deposit label ends with a signed
			// percent ('+0;-0;0' gives +3, -2 or 0), and the loan label is written green with a
			// plus.
			for (int i = 0; i < 300 && interestPer == b.interestPer && capitalPer == b.capitalPer; i++) s.Run("wait 1");
			Assert.EndsWith(b.interestPer.ToString("+0;-0;0") + "%[-]", bank.LabelInterestPerValue.text);
			Assert.Equal("[006600]+" + b.capitalPer + "%[-]", bank.capital_LabelInterestPerValue.text);
			s.Clean();
		}

		[Fact]
		public void K1_CapitalUnlockRefusedWhenShortAndKeptOverRestartOnlyWhenPaid()
		{
			Session s = Started(200000);
			GameObject open = Build(s, 3, 0);
			WaitOpen(s, open);
			s.Run("tap BuildBankPop.AcitiveBankPop");
			// 99,999 is one short of the 100,000 unlock price, so the dia stays, the lock stays,
			// and the loan popup is refused as locked.
			s.info.dia = 99999;
			s.Run("tap BuildBankPop.UpgradeBtn");
			Assert.Equal(99999, s.info.dia);
			Assert.True(s.gm.buildBankPop.CapitalLock.activeSelf);
			Assert.Contains("is locked", s.Run("tap BuildBankPop.GetCapitalPopActive"));
			// Key S saves the bank while its loans are still locked.
			s.Run("key S");

			// built but not paid: the lock is back after a restart
			s = new Session(folder: s.folder);
			s.SkipIntro();
			// The restarted game puts the bank back on plot 0, so its open button is found again
			// by path.
			open = s.gm.buildManager.BuildObjSlots.transform.Find("BuildGameSlot0/Bank/BankBtn/OpenBtn").gameObject;
			WaitOpen(s, open);
			s.Run("tap BuildBankPop.AcitiveBankPop");
			Assert.True(s.gm.buildBankPop.CapitalLock.activeSelf);
			s.info.dia = 100000;
			s.Run("tap BuildBankPop.UpgradeBtn");
			// Exactly 100,000 is accepted and spends all of it.
			Assert.Equal(0, s.info.dia);
			Assert.False(s.gm.buildBankPop.CapitalLock.activeSelf);

			// one loan at a time; the loan is saved at once
			s.info.dia = 1000;
			// With 1,000 dia, one Plus borrows 1,000 × 10 / 100 × 10 = 1,000.
			s.Run("tap BuildBankPop.GetCapitalPopActive", "tap BuildGetCapitalDia.PlusBtn", "tap BuildGetCapitalDia.GiveDiaBtn");
			Assert.Equal(1000, s.gm.buildBank.capitalDia);
			// A second loan while one is unpaid is refused, so the loan stays 1,000 and dia stays
			// 2,000.
			s.Run("tap BuildGetCapitalDia.PlusBtn", "tap BuildGetCapitalDia.GiveDiaBtn");
			Assert.Equal(1000, s.gm.buildBank.capitalDia);
			Assert.Equal(2000, s.info.dia);
			s.Clean();
			// No key S ran after the loan, yet the restart keeps both the loan and the unlock, so
			// each is written when it happens.
			s = new Session(folder: s.folder);
			Assert.Equal(1000, s.gm.buildBank.capitalDia);
			Assert.True(s.gm.buildBank.capitalUpgradeFlag);
		}

		[Fact]
		public void K2_StockBuyAndSellMoveDiaAndShares()
		{
			Session s = Started(1000000);
			GameObject open = Build(s, 4, 0);
			Assert.Contains("not on screen", s.Run("tap BuildStockPop.AcitiveStockPop"));
			WaitOpen(s, open);
			s.Run("tap BuildStockPop.AcitiveStockPop");
			StockInfo mars = s.gm.stockInfoList[1];
			BuildStockSlot row = s.gm.buildStockPop.stockSlotList[1].GetComponent<BuildStockSlot>();
			Assert.Equal("Mars", row.LabelName.text);
			// Row 1 is Mars, and its price label shows the current price in 'n0' format.
			Assert.Equal(mars.currentPrice.ToString("n0"), row.LabelCurrentPrice.text);

			// 3 steps up, 1 down: 2 shares
			s.Run("tap BuildStockSlot.GiveSlotNum_BuyPop 1", "tap BuildStockPop.ActiveStockBuyPop");
			// Each Plus or Minus moves the count by one share, so 3 up and 1 down buys 2. A first
			// buy sets the average to the price paid and closes the buy popup.
			s.Run("tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.MinusBtn");
			long dia = s.info.dia;
			s.Run("tap BuildStockSubBuyPop.BuyBtn");
			Assert.Equal(2, mars.myStockCount);
			Assert.Equal(mars.currentPrice, mars.myStockAvgPrice);
			Assert.Equal(dia - 2 * mars.currentPrice, s.info.dia);
			Assert.False(s.gm.buildStockPop.Sub_BuyPop.activeSelf);

			// 10% of the dia, then sell half of the holding
			long shares = s.info.dia / 100 * 10 / mars.currentPrice;
			// The 10% button picks as many whole shares as 10% of the dia (in hundreds) covers,
			// dia / 100 × 10 / price. For example, 900,000 dia at 3,000 gives 90,000 / 3,000 = 30.
			s.Run("tap BuildStockSlot.GiveSlotNum_BuyPop 1", "tap BuildStockPop.ActiveStockBuyPop", "tap BuildStockSubBuyPop._10_PerBtn");
			dia = s.info.dia;
			s.Run("tap BuildStockSubBuyPop.BuyBtn");
			Assert.Equal(2 + shares, mars.myStockCount);
			Assert.Equal(dia - shares * mars.currentPrice, s.info.dia);
			Assert.Equal((2 + shares).ToString("n0"), row.LabelMySotckCount.text);
			int held = mars.myStockCount;
			// The 50% button sells held / 2 shares rounded down at the current price, so 7 held
			// sells 3 and keeps 4.
			s.Run("tap BuildStockSlot.GiveSlotNum_SellPop 1", "tap BuildStockPop.ActiveStockSellPop", "tap BuildStockSubSellPop._50_PerBtn");
			dia = s.info.dia;
			s.Run("tap BuildStockSubSellPop.SellBtn");
			Assert.Equal(held - held / 2, mars.myStockCount);
			Assert.Equal(dia + held / 2 * mars.currentPrice, s.info.dia);
			s.Clean();
		}

		[Fact]
		public void K2_MarketCloseClosesTheStockPopupNotTheBank()
		{
			Session s = Started(1000000);
			GameObject stockOpen = Build(s, 4, 0);
			// The bank is built 5 s after the stock building, and both popups are then opened
			// together.
			s.Run("wait 5");
			GameObject bankOpen = Build(s, 3, 1);
			WaitOpen(s, bankOpen);
			Assert.Equal("", s.Run("tap BuildStockPop.AcitiveStockPop", "tap BuildBankPop.AcitiveBankPop"));
			while (stockOpen.activeSelf) s.Run("wait 0.05");
			// Once the stock window has ended, only the stock popup has closed, while the bank's
			// window and popup stay open.
			Assert.True(bankOpen.activeSelf);
			Assert.False(s.gm.buildStockPop.StockPop.activeSelf);
			Assert.True(s.gm.buildBankPop.BankPop.activeSelf);
			s.Clean();
		}

		[Fact]
		public void K2_BuyRulesAveragePriceShareLimitAndShortDia()
		{
			Session s = Started(1000000);
			WaitOpen(s, Build(s, 4, 0));
			s.Run("tap BuildStockPop.AcitiveStockPop");
			StockInfo luna = s.gm.stockInfoList[4];
			BuildStockSubBuyPop buy = s.gm.buildStockPop.Sub_BuyPop.GetComponent<BuildStockSubBuyPop>();
			// Two Plus taps and then Buy: two shares of Luna (row 4) at whatever its price is at
			// that moment.
			string[] buyTwo = { "tap BuildStockSlot.GiveSlotNum_BuyPop 4", "tap BuildStockPop.ActiveStockBuyPop", "tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.BuyBtn" };

			// average price weighted by the shares: 2 at 100,000 and 2 at 200,000 give 150,000
			luna.currentPrice = 100000;
			s.Run(buyTwo);
			luna.currentPrice = 200000;
			s.Run(buyTwo);
			Assert.Equal(4, luna.myStockCount);
			Assert.Equal(150000, luna.myStockAvgPrice);

			// steps stop at what the dia pays for; nothing is bought without dia
			s.info.dia = 250000;
			// At 200,000 a share, 250,000 dia covers one share, so the second Plus leaves the
			// count at 1.
			s.Run("tap BuildStockSlot.GiveSlotNum_BuyPop 4", "tap BuildStockPop.ActiveStockBuyPop", "tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.PlusBtn");
			Assert.Equal(1, buy.srcNum);
			s.info.dia = 0;
			// With no dia, Plus and Buy buy nothing and the dia stays at 0.
			s.Run("tap BuildStockPop.DisabelStockBuySellPop", "tap BuildStockSlot.GiveSlotNum_BuyPop 4", "tap BuildStockPop.ActiveStockBuyPop", "tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.BuyBtn");
			Assert.Equal(4, luna.myStockCount);
			Assert.Equal(0, s.info.dia);

			// past 2,000,000,000 shares: refused with the warning
			luna.myStockCount = 1999999999;
			s.info.dia = 1000000;
			// 1,999,999,999 + 2 passes 2,000,000,000, so the buy is refused, nothing is paid, and
			// LabelMaxCountEff is shown.
			s.Run("tap BuildStockPop.DisabelStockBuySellPop", "tap BuildStockSlot.GiveSlotNum_BuyPop 4", "tap BuildStockPop.ActiveStockBuyPop", "tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.BuyBtn");
			Assert.Equal(1999999999, luna.myStockCount);
			Assert.Equal(1000000, s.info.dia);
			Assert.True(buy.LabelMaxCountEff.gameObject.activeSelf);

			// a large holding keeps its weight in the average
			StockInfo nova = s.gm.stockInfoList[3];
			// The weighted sum here, 1,000,001 × 150,000 = 150,000,150,000, lies past the 32-bit
			// int range, yet the average must still come out at 150,000.
			nova.myStockCount = 1000000; nova.myStockAvgPrice = 150000; nova.currentPrice = 150000;
			s.Run("tap BuildStockPop.DisabelStockBuySellPop", "tap BuildStockSlot.GiveSlotNum_BuyPop 3", "tap BuildStockPop.ActiveStockBuyPop", "tap BuildStockSubBuyPop.PlusBtn", "tap BuildStockSubBuyPop.BuyBtn");
			Assert.Equal(1000001, nova.myStockCount);
			Assert.Equal(150000, nova.myStockAvgPrice);

			// the dia drops below one share after the count is chosen: nothing is bought
			StockInfo orbit = s.gm.stockInfoList[2];
			s.Run("tap BuildStockSlot.GiveSlotNum_BuyPop 2", "tap BuildStockPop.ActiveStockBuyPop", "tap BuildStockSubBuyPop.PlusBtn");
			// The count was chosen while the dia could still pay for a share. Cutting dia to one
			// under the price before Buy leaves Orbit's holding at 0 and the dia untouched.
			s.info.dia = orbit.currentPrice - 1;
			s.Run("tap BuildStockSubBuyPop.BuyBtn");
			Assert.Equal(0, orbit.myStockCount);
			Assert.Equal(orbit.currentPrice - 1, s.info.dia);
			s.Clean();
		}
	}
}
