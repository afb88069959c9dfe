/*
 * Withdraws diamonds from the bank building in ten-percent steps: srcNum counts steps from 0 to 10
 * and moreDia holds the chosen amount, computed by CalSrcPer from deposit plus interest. GetDiaBtn
 * credits that amount to the player's dia, taking it first from interest and the rest from the
 * deposit, then refreshes the bank popup and clears the selection. Opening the popup starts again
 * from zero.
 */
using UnityEngine;

public class BuildBankGetDiaPop : MonoBehaviour
{
	public UILabel LabelCurrentDiaText;
	public UILabel LabelCutrtentDiaValue;

	public UILabel LabelInterestInfoText;
	public UILabel LabelInterestInfoValue;

	public UILabel LabelMoreDiaText;
	public UILabel LabelMoreDiaValue;

	public UILabel LabelTitle;
	public UILabel LabelPer;
	public UILabel LabelExplanation;
	public UILabel LabelInfo;

	public UILabel LabelSrcNum;

	public UILabel ButtonGiveDia_Label;

	public long srcNum;
	public long moreDia;

	TextData textData;

	void OnEnable()
	{
		srcNum = 0;
		moreDia = 0;

		textData = GameManager.Instance.textData;
		LabelCurrentDiaText.text = textData.Texts [80].text;
		LabelInterestInfoText.text = textData.Texts [82].text;
		LabelMoreDiaText.text = textData.Texts [97].text;

		LabelTitle.text = textData.Texts [85].text;

		LabelExplanation.text = textData.Texts [98].text;

		LabelInfo.text = textData.Texts [99].text;

		ButtonGiveDia_Label.text = textData.Texts [85].text;
		ViewInfo ();
	}

	public void ViewInfo()
	{
		BuildBank buildBank = GameManager.Instance.buildBank;

		LabelCutrtentDiaValue.text = buildBank.InDia.ToString ("n0");
		LabelInterestInfoValue.text = buildBank.moreDia.ToString ("n0");
		LabelMoreDiaValue.text = (buildBank.InDia + buildBank.moreDia).ToString ("n0");

		LabelSrcNum.text = moreDia.ToString ("n0");
		// Each step is ten percent, so srcNum 3 shows 30%.
		LabelPer.text = (srcNum * 10).ToString () + "%";
	}

	public void MinusBtn()
	{
		if (srcNum == 0) {
			return;
		}

		srcNum--;
		moreDia = CalSrcPer (srcNum);
		ViewInfo ();

		LabelSrcNumTween ();
	}

	public void PlusBtn()
	{
		// Only the deposit is checked here; with nothing deposited, plus clears the selection
		// instead of advancing.
		if (GameManager.Instance.buildBank.InDia <= 0) {
			srcNum = 0;
			moreDia = 0;
			ViewInfo ();
			return;
		}

		if (srcNum == 10) {
			return;
		}

		srcNum++;
		moreDia = CalSrcPer (srcNum);

		// The tenth step takes the whole balance instead of CalSrcPer, so with a total of 1,234 it
		// gives 1,234 rather than 1,200.
		if (srcNum == 10) {
			BuildBank buildBank = GameManager.Instance.buildBank;
			moreDia = buildBank.InDia + buildBank.moreDia;
		}

		ViewInfo ();

		LabelSrcNumTween ();
	}

	public void LabelSrcNumTween()
	{
		LabelSrcNum.GetComponent<TweenScale> ().ResetToBeginning ();
		LabelSrcNum.GetComponent<TweenScale> ().enabled = true;
	}

	public void GetDiaBtn()
	{
		if (moreDia == 0) {
			return;
		}

		GameManager.Instance.gameInfo.dia += moreDia;
		GameManager.Instance.resourceChk.ViewInfo ();
		GameManager.Instance.resourceChk.DiaTween ();

		long tempInterestDia = GameManager.Instance.buildBank.moreDia;
		long overDia = 0;

		// Interest is spent first; if the amount exceeds it, interest floors at zero and the
		// excess comes out of InDia, so interest 300 and a withdrawal of 500 leave interest 0 and
		// overDia 200.
		GameManager.Instance.buildBank.moreDia -= moreDia;

		if (GameManager.Instance.buildBank.moreDia < 0) {
			GameManager.Instance.buildBank.moreDia = 0;
			overDia = moreDia - tempInterestDia;
		}

		// A negative dia total after the credit returns early, clearing the selection before InDia
		// is reduced or the bank popup refreshed.
		if (GameManager.Instance.gameInfo.dia < 0) {
			srcNum = 0;
			moreDia = 0;
			overDia = 0;
			ViewInfo ();
			return;
		}
		
		Debug.Log ("이자를 제한 금액 " + overDia);
		GameManager.Instance.buildBank.InDia -= overDia;

		GameManager.Instance.buildBankPop.ViewBankInfo ();
		GameManager.Instance.buildBankPop.ViewInterest_Capital ();

		srcNum = 0;
		moreDia = 0;
		ViewInfo ();
	}

	public long CalSrcPer(long srcNum)
	{	
		BuildBank buildBank = GameManager.Instance.buildBank;
		long totalDia = buildBank.InDia + buildBank.moreDia;
		// Dividing before multiplying rounds the base down to whole hundreds: a total of 1,250 at
		// step 3 gives 12 * 30 = 360.
		long tempDia = (totalDia / 100) * (srcNum * 10);
		return tempDia;
	}
}
