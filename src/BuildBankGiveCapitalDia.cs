/*
 * Repays the bank's capital debt from the player's dia in ten-percent steps of capitalDia; srcNum
 * counts steps from 0 to 10 and giveDia holds the chosen amount, capped by the player's current
 * dia. GiveDiaBtn takes the amount from both dia and capitalDia, refreshes the bank popup,
 * including its capital view, and clears the selection.
 */
using UnityEngine;

public class BuildBankGiveCapitalDia : MonoBehaviour
{
	TextData textData;

	public UILabel LabelCapitalInfoText;
	public UILabel LabelCapitalInfoValue;

	public UILabel LabelTitle;
	public UILabel LabelPer;
	public UILabel LabelExplanation;
	public UILabel LabelInfo;

	public UILabel LabelSrcNum;

	public UILabel ButtonGetDia_Label;

	public long srcNum;
	public long giveDia;

	void OnEnable()
	{
		srcNum = 0;
		giveDia = 0;

		textData = GameManager.Instance.textData;

		LabelCapitalInfoText.text = textData.Texts [110].text;
		LabelTitle.text = textData.Texts [92].text;

		LabelExplanation.text = textData.Texts [101].text + "\n" +
								textData.Texts [107].text + "\n" +
								textData.Texts [108].text;
		LabelInfo.text= textData.Texts [109].text;

		ButtonGetDia_Label.text = textData.Texts [92].text;
		ViewInfo ();
	}

	public void ViewInfo()
	{
		LabelCapitalInfoValue.text = GameManager.Instance.buildBank.capitalDia.ToString ("n0");

		LabelSrcNum.text = giveDia.ToString ("n0");
		LabelPer.text = (srcNum * 10).ToString () + "%";
	}

	public void LabelSrcNumTween()
	{
		LabelSrcNum.GetComponent<TweenScale> ().ResetToBeginning ();
		LabelSrcNum.GetComponent<TweenScale> ().enabled = true;
	}

	public void MinusBtn()
	{
		if (GameManager.Instance.gameInfo.dia <= 0) {
			srcNum = 0;
			giveDia = 0;
			ViewInfo ();
			return;
		}
		// At step zero, minus only clears any leftover amount and redraws.
		if (srcNum == 0) {
			if (giveDia > 0) {
				giveDia = 0;
			}
			
			ViewInfo ();
			return;
		}

		srcNum--;
		giveDia = CalSrcPer (srcNum);
		if (GameManager.Instance.gameInfo.dia < giveDia) {
			giveDia = GameManager.Instance.gameInfo.dia;
		}

		ViewInfo ();

		LabelSrcNumTween ();
	}

	public void PlusBtn()
	{
		if (GameManager.Instance.gameInfo.dia <= 0 ) {
			srcNum = 0;
			giveDia = 0;
			ViewInfo ();
			return;
		}

		if (srcNum == 10) {
			return;
		}

		srcNum++;

		giveDia = CalSrcPer (srcNum);

		if (srcNum == 10) {
			// The tenth step selects the whole capital, avoiding the hundreds rounding of
			// CalSrcPer.
			giveDia = GameManager.Instance.buildBank.capitalDia;
		}

		// If the player cannot cover the amount it drops to the player's dia and the step is
		// undone: capital 1,000, dia 250, step 3 gives 300, capped to 250 with srcNum back at 2.
		if (GameManager.Instance.gameInfo.dia < giveDia) {
			giveDia = GameManager.Instance.gameInfo.dia;
			srcNum--;
		}

		ViewInfo ();

		LabelSrcNumTween ();
	}

	public void GiveDiaBtn()
	{
		if (giveDia == 0) {
			return;
		}

		// Before paying, the amount is checked again against the current dia, which may have
		// changed since it was chosen.
		if (GameManager.Instance.gameInfo.dia < giveDia) {
			giveDia = CalSrcPer (srcNum);
		}

		if (GameManager.Instance.gameInfo.dia < giveDia) {
			giveDia = GameManager.Instance.gameInfo.dia;
		}

		// With negative dia the amount becomes zero, so the subtractions below leave both totals
		// unchanged.
		if (GameManager.Instance.gameInfo.dia < 0) {
			srcNum = 0;
			giveDia = 0;
		}

		GameManager.Instance.gameInfo.dia -= giveDia;
		GameManager.Instance.resourceChk.ViewInfo ();
		GameManager.Instance.resourceChk.DiaTween ();

		GameManager.Instance.buildBank.capitalDia -= giveDia;

		GameManager.Instance.buildBankPop.ViewBankInfo ();
		GameManager.Instance.buildBankPop.ViewInterest_Capital ();

		srcNum = 0;
		giveDia = 0;
		ViewInfo ();
		GameManager.Instance.buildBankPop.ViewCapitalInfo ();
	}

	public long CalSrcPer(long srcNum)
	{	
		long capitalDia = GameManager.Instance.buildBank.capitalDia;
		long tempDia = (capitalDia / 100) * (srcNum * 10);
		return tempDia;
	}
}
