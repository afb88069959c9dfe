/*
 * Runs the loan popup, where the player picks a share of a limit equal to ten times the current
 * dia. The share goes in 10% steps, with srcNum from 0 to 10. Plus and Minus move the step, and
 * CalSrcPer turns it into an amount kept in getDia. GiveDiaBtn adds that amount both to
 * gameInfo.dia and to buildBank.capitalDia, then refreshes the bank UI and saves. While capitalDia
 * is above zero, no new loan can be chosen or granted.
 */
using UnityEngine;
using P31RestKit;


public class BuildGetCapitalDia : MonoBehaviour {

	private TextData textData;

	// new Label
	public UILabel LabelPossibleText;
	public UILabel LabelPossibleValue;
	public UILabel LabelTitle;
	public UILabel LabelPer;
	public UILabel LabelExplanation;
	public UILabel LabelInfo;
	public UILabel LabelSrcNum;
	public UILabel ButtonGetDia_Label;

	/// <summary>
	/// srcNum is the chosen step (0–10) and getDia the amount it yields. Both reset to 0 on every
	/// OnEnable and after a grant.
	/// </summary>
	public long srcNum = 0;
	public long getDia = 0;

	void OnEnable()
	{
		srcNum = 0;
		getDia = 0;
		textData = GameManager.Instance.textData;

		LabelPossibleText.text = textData.Texts[100].text; 
		LabelTitle.text = textData.Texts[91].text;
		LabelExplanation.text = textData.Texts[101].text + "\n" + textData.Texts[102].text + "\n" + textData.Texts[103].text;
		LabelInfo.text = textData.Texts[104].text + "\n" + textData.Texts[105].text;

		ButtonGetDia_Label.text = textData.Texts[91].text;
		ViewInfo();
	}



	public void ViewInfo()
	{
		LabelSrcNum.text = getDia.ToString("n0");
		// The step maps to a percent, so srcNum 3 shows "30%".
		LabelPer.text = (srcNum * 10).ToString() + "%";
	}

	public void LabelSrcNumTween()
	{
		LabelSrcNum.GetComponent<TweenScale>().ResetToBeginning();
		LabelSrcNum.GetComponent<TweenScale>().enabled = true;
	}

	public void Update()
	{
		if( GameManager.Instance.buildBank.capitalDia > 0 )
		{
			// An outstanding loan replaces the available amount with a fixed text. Otherwise the
			// limit shows, so dia 250 reads "2,500".
			LabelPossibleValue.text = textData.Texts[106].text;
		}
		else
		{
			LabelPossibleValue.text = (GameManager.Instance.gameInfo.dia  * 10).ToString("n0");
		}


		// With no dia left and no loan, the available amount reads "0".
		if( GameManager.Instance.gameInfo.dia <= 0 )
		{
			if( GameManager.Instance.buildBank.capitalDia > 0 )
			{
				LabelPossibleValue.text = textData.Texts[106].text;
				return ;
			}

			LabelPossibleValue.text = "0";
		}
	}




	public void MinusBtn()
	{

		if( GameManager.Instance.gameInfo.dia < 0 )
		{
			srcNum = 0;
			getDia = 0;
			ViewInfo();
			return ;
		}

		if( srcNum == 0 )
			return ;


		srcNum--;
		getDia = CalSrcPer(srcNum);
		ViewInfo();		
		LabelSrcNumTween();

	}

	public void PlusBtn()
	{
		if( GameManager.Instance.gameInfo.dia <= 0 )
		{
			srcNum = 0;
			getDia = 0;
			ViewInfo();
			return ;
		}
		

		// No stepping up while a loan is outstanding, so a second loan cannot be selected.
		if( GameManager.Instance.buildBank.capitalDia > 0 )
			return ;

		if( srcNum == 10 )
			return ;
		srcNum++;
		getDia = CalSrcPer(srcNum);
		// At the full step the exact limit is used, because CalSrcPer rounds down. With dia 257
		// the limit is 2570, and CalSrcPer(10) gives 25*100 = 2500, so this line sets 2570.
		if( srcNum == 10 )
		{
			getDia = GameManager.Instance.gameInfo.dia * 10;
		}
		ViewInfo();
		LabelSrcNumTween();
	}

	public void GiveDiaBtn()
	{

		if( GameManager.Instance.buildBank.capitalDia > 0 )
		{
			Debug.Log("이미 대출 받았음");
			return ;
		}

		if( getDia == 0 )
			return ;

		// If the balance dropped below what the selection needs (the limit is ten times dia), the
		// amount is recomputed from the current balance.
		if( GameManager.Instance.gameInfo.dia * 10 < getDia )
		{
			getDia = CalSrcPer(srcNum);
		}


		if( GameManager.Instance.gameInfo.dia < 0 )
		{
			srcNum = 0;
			getDia = 0;
			ViewInfo();
			return ;
		}
		
		// The same amount raises both the spendable balance and the recorded capital that the bank
		// popup shows.
		GameManager.Instance.gameInfo.dia += getDia;
		GameManager.Instance.resourceChk.ViewInfo();
		GameManager.Instance.resourceChk.DiaTween();

		GameManager.Instance.buildBank.capitalDia += getDia;
		GameManager.Instance.buildBankPop.ViewBankInfo();
		GameManager.Instance.buildBankPop.ViewInterest_Capital();
		
		srcNum = 0;
		getDia = 0;
		ViewInfo();

		GameManager.Instance.buildBankPop.ViewCapitalInfo();
		GameManager.Instance.GameSave();
		
	}


	public long CalSrcPer( long srcNum )
	{
		long maxDia = (GameManager.Instance.gameInfo.dia  * 10);
		// Dividing by 100 before multiplying drops the remainder. With dia 257 and srcNum 3:
		// 2570/100 = 25, and 25*30 = 750.
		long tempDia = (maxDia / 100) * ( srcNum * 10);

		return tempDia;
	}

}
