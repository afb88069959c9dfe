/*
 * Runs the bank building's two alternating countdowns: a wait phase of waitTime seconds, kept in
 * gameInfo.bankWaitTimer rather than here, then an open phase of 100 seconds, after which the bank
 * popup closes and the wait begins again. Each phase is a coroutine that ticks once a second,
 * updates a label and a fill sprite, and on finishing starts the other phase and stops itself.
 * Enabling also marks the bank as existing and restarts the popup's info coroutine once that popup
 * exists.
 */
using UnityEngine;
using System.Collections;

public class BuildBankAction : MonoBehaviour
{
	TextData textData;

	public GameObject TImerObj;
	public UISprite SpriteValue;
	public UILabel LabelText;
	public UILabel LabelValue;

	public GameObject OpenBtn;
	public UISprite bank_SpriteValue;
	public UILabel bank_Labelname;
	public UILabel bank_LabelText;
	public UILabel bank_LabelValue;

	public float waitTime;
	public float bankTime;

	void Awake()
	{
		// Awake replaces any Inspector values with children found by name under BankBtn.
		TImerObj = this.gameObject.transform.Find ("BankBtn").transform.Find ("WaitBtn").gameObject;
		SpriteValue = this.gameObject.transform.Find ("BankBtn").transform.Find ("WaitBtn").transform.Find ("SpriteValue").GetComponent<UISprite> ();
		LabelText = this.gameObject.transform.Find ("BankBtn").transform.Find ("WaitBtn").transform.Find ("LabelText").GetComponent<UILabel> ();
		LabelValue = this.gameObject.transform.Find ("BankBtn").transform.Find ("WaitBtn").transform.Find ("LabelValue").GetComponent<UILabel> ();

		OpenBtn = this.gameObject.transform.Find ("BankBtn").transform.Find ("OpenBtn").gameObject;
		bank_SpriteValue = this.gameObject.transform.Find ("BankBtn").transform.Find ("OpenBtn").transform.Find ("SpriteValue").GetComponent<UISprite> ();
		bank_Labelname =  this.gameObject.transform.Find ("BankBtn").transform.Find ("OpenBtn").transform.Find ("Labelname").GetComponent<UILabel> ();
		bank_LabelText = this.gameObject.transform.Find ("BankBtn").transform.Find ("OpenBtn").transform.Find ("LabelText").GetComponent<UILabel> ();
		bank_LabelValue = this.gameObject.transform.Find ("BankBtn").transform.Find ("OpenBtn").transform.Find ("LabelValue").GetComponent<UILabel> ();
	}

	void OnEnable()
	{
		textData = GameManager.Instance.textData;

		LabelText.text = textData.Texts [44].text;
		bank_Labelname.text = textData.Texts [72].text;
		bank_LabelText.text = textData.Texts [44].text;
		StartCoroutine ("OnEnableCoru");
		// Each enable starts in the wait phase; an open phase in progress is not resumed, since
		// bankTime lives only in this component.
		WaitTimer ();
	}

	IEnumerator OnEnableCoru()
	{
		// Polls every frame until GameManager holds a buildBankPop, which may appear later than
		// this object is enabled.
		while (GameManager.Instance.buildBankPop == null) {
			yield return null;
		}
		GameManager.Instance.buildBank.existFlag = true;
		// Stopping before starting keeps a re-enable from running two copies of the popup's
		// coroutine.
		GameManager.Instance.buildBankPop.StopCoroutine ("BankInfoChangeCoru");
		GameManager.Instance.buildBankPop.StartCoroutine ("BankInfoChangeCoru");
	}

	public void WaitTimer()
	{
		StartCoroutine ("WaitTimerCoru");
	}

	IEnumerator WaitTimerCoru()
	{
		if (!TImerObj.activeSelf) {
			TImerObj.SetActive (true);
		}
		TImerObj.GetComponent<TweenScale> ().ResetToBeginning ();
		TImerObj.GetComponent<TweenScale> ().enabled = true;

		while (true) {
			// With waitTime 60 and bankWaitTimer 15 the label shows 45 plus the unit text and the
			// fill is 0.75.
			LabelValue.text = (waitTime - GameManager.Instance.gameInfo.bankWaitTimer).ToString () + textData.Texts [3].text;
			SpriteValue.fillAmount = (1.0f - (GameManager.Instance.gameInfo.bankWaitTimer / waitTime));

			yield return new WaitForSeconds (1.0f);
			// The timer advances only after the one-second wait, so the first display shows the
			// full remaining time.
			GameManager.Instance.gameInfo.bankWaitTimer += 1.0f;

			if (GameManager.Instance.gameInfo.bankWaitTimer >= waitTime) {
				GameManager.Instance.gameInfo.bankWaitTimer = 0.0f;

				if (TImerObj.activeSelf) {
					TImerObj.SetActive (false);
				}
				// The open phase starts first, then this coroutine stops itself by name.
				StartCoroutine ("BankTimerCoru");
				StopCoroutine ("WaitTimerCoru");
			}
		}
	}

	IEnumerator BankTimerCoru()
	{
		if (!OpenBtn.activeSelf) {
			OpenBtn.SetActive (true);
		}
		OpenBtn.GetComponent<TweenScale> ().ResetToBeginning ();
		OpenBtn.GetComponent<TweenScale> ().enabled = true;

		bankTime = 0;

		// The open phase always lasts 100 seconds; the popup gets the same length and the current
		// bankTime each tick for its own countdown.
		float tradeTime = 100.0f;

		GameManager.Instance.buildBankPop.tradeTime = tradeTime;
		// The popup's copy and bar start full, so the last window's zero does not close its pages.
		GameManager.Instance.buildBankPop.bankTime = bankTime;
		GameManager.Instance.buildBankPop.Progress_Bar.value = 1f;

		while (true) {
			bank_LabelValue.text = (tradeTime - bankTime).ToString () + textData.Texts [3].text;
			// At bankTime 25 the label reads 75 plus the unit text and the fill is 0.75.
			bank_SpriteValue.fillAmount = (1.0f - (bankTime / tradeTime));

			yield return new WaitForSeconds (1.0f);
			bankTime += 1.0f;
			GameManager.Instance.buildBankPop.bankTime = bankTime;
	
			if (bankTime >= tradeTime) {
				if (OpenBtn.activeSelf) {
					OpenBtn.SetActive (false);
				}

				// When the open phase ends, the popup is closed together with the button, and the
				// wait phase starts over.
				GameManager.Instance.buildBankPop.DisableBankPop ();
				
				StartCoroutine ("WaitTimerCoru");
				StopCoroutine ("BankTimerCoru");
			}
		}
	}
}
