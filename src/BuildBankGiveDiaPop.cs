/*
 * Deposits the player's dia into the bank building's InDia in ten-percent steps of the player's
 * current dia; srcNum counts steps from 0 to 10 and giveDia holds the amount. GiveDiaBtn moves
 * that amount from dia to InDia, refreshes the bank popup and clears the selection.
 */
using UnityEngine;

public class BuildBankGiveDiaPop : MonoBehaviour
{
	TextData textData;

	public UILabel LabelCurrentDiaText;
	public UILabel LabelCutrtentDiaValue;

	public UILabel LabelTitle;
	public UILabel LabelPer;
	public UILabel LabelInfo;

	public UILabel LabelSrcNum;

	public UILabel ButtonGiveDia_Label;

	public long srcNum;
	public long giveDia;

	void OnEnable()
	{
		srcNum = 0;
		giveDia = 0;

		textData = GameManager.Instance.textData;

		LabelCurrentDiaText.text = textData.Texts [95].text;
		LabelTitle.text = textData.Texts [84].text;

		LabelInfo.text= textData.Texts [96].text;

		ButtonGiveDia_Label.text = textData.Texts [84].text;
		ViewInfo ();
	}

	public void ViewInfo()
	{
		LabelCutrtentDiaValue.text = GameManager.Instance.buildBank.InDia.ToString ("n0");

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
		if (GameManager.Instance.gameInfo.dia < 0) {
			giveDia = 0;
			ViewInfo ();
			return;
		}
		if (srcNum == 0) {
			return;
		}

		srcNum--;
		giveDia = CalSrcPer (srcNum);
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
			// The tenth step deposits all dia, so 1,234 stays 1,234 instead of CalSrcPer's 1,200.
			giveDia = GameManager.Instance.gameInfo.dia;
		}

		ViewInfo ();

		LabelSrcNumTween ();
	}

	public void GiveDiaBtn()
	{
		if (giveDia == 0) {
			return;
		}

		// If dia has shrunk below the chosen amount, it is recomputed from the current dia at the
		// same step.
		if (GameManager.Instance.gameInfo.dia < giveDia) {
			giveDia = CalSrcPer (srcNum);
		}

		Debug.Log ("giveDia " + giveDia);
		// Negative dia zeroes the amount, so the transfer below moves nothing.
		if (GameManager.Instance.gameInfo.dia < 0) {
			srcNum = 0;
			giveDia = 0;
			ViewInfo ();
		}

		GameManager.Instance.gameInfo.dia -= giveDia;
		GameManager.Instance.resourceChk.ViewInfo ();
		GameManager.Instance.resourceChk.DiaTween ();

		GameManager.Instance.buildBank.InDia += giveDia;

		GameManager.Instance.buildBankPop.ViewBankInfo ();
		GameManager.Instance.buildBankPop.ViewInterest_Capital ();

		srcNum = 0;
		giveDia = 0;
		ViewInfo ();
	}

	public long CalSrcPer(long srcNum)
	{	
		long dia = GameManager.Instance.gameInfo.dia;
		// The base is rounded down to whole hundreds: dia 1,250 at step 2 gives 12 * 20 = 240.
		long tempDia = (dia / 100) * (srcNum * 10);
		return tempDia;
	}
}
