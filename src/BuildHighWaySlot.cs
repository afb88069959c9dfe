/*
 * Runs the shop entry for the highway, which can be bought once. ViewInfo shows the name and
 * explanation from entry 0 of buildHighWayInfoList and the price of the next level. It shows a
 * requirement text while buildBridgeLevel is below 28, and "MAX" once bought. BuyChk colors the
 * button blue when the purchase is possible and gray otherwise. BuyBtn repeats those checks,
 * spends the dia, raises highWayLevel, refreshes other UI, closes the main popup and starts the
 * car spawner.
 */
using UnityEngine;

public class BuildHighWaySlot : MonoBehaviour 
{
	private TextData textData;

	public int slotNum;

	public UILabel LabelName;
	public UILabel LabelExplanation;
	public UILabel LabelValue;
	public UILabel LabelPrice;

	public UISprite SpriteOutLine;
	public UISprite Btn_Background;

	private float color;

	public int maxLavel = 100;

	void Start()
	{
		textData = GameManager.Instance.textData;

		// Holds 1/255, so color*160 yields the 160/255 channel. The enabled button color is RGB
		// (0, 160, 255).
		color = 1f / 255f;

		ViewInfo();
	}

	public void ViewInfo()
	{
		textData = GameManager.Instance.textData;
		
		var list = GameManager.Instance.buildHighWayInfoList;
		int level = GameManager.Instance.highWayLevel;
		
		
		LabelName.text = list[0].name;
		LabelExplanation.text = list[0].explanation;


		if( GameManager.Instance.buildBridgeLevel < 28 )
		{ 
			LabelValue.text = "28" + textData.Texts[70].text + "\n" + textData.Texts[71].text;
			// Prices are read one level ahead, so at level 0 the shown price is list[1].price.
			LabelPrice.text = list[level+1].price.ToString("n0");
		}
		else
		{

			LabelValue.text = textData.Texts[63].text;
			LabelPrice.text = list[level+1].price.ToString("n0");
			
		}


		// This runs after the bridge branch and overwrites its text, so a bought highway always
		// shows "MAX".
		if( level > 0 )
		{
			LabelValue.text = textData.Texts[64].text;
			LabelPrice.text = "MAX";
		}

	}



	public void BuyChk()
	{
		var list = GameManager.Instance.buildHighWayInfoList;
		int level = GameManager.Instance.highWayLevel;
		
		if( GameManager.Instance.buildBridgeLevel < 28 )
		{
			SpriteOutLine.color = Color.gray;
			Btn_Background.color = Color.gray;
			return ;
		}


		if( GameManager.Instance.highWayLevel > 0 )
		{
			SpriteOutLine.color = Color.gray;
			Btn_Background.color = Color.gray;
			return ;
		}
		
		if( level == maxLavel )
		{
			SpriteOutLine.color = Color.gray;
			Btn_Background.color = Color.gray;
			return ;
		}
		
		// The check uses the price one level ahead, the same entry that BuyBtn deducts.
		if( GameManager.Instance.gameInfo.dia >= list[level+1].price )
		{
			SpriteOutLine.color = new Color( color * 0 , color * 160, color * 255);
			Btn_Background.color = new Color( color * 0 , color * 160, color * 255);
		}
		else
		{
			SpriteOutLine.color = Color.gray;
			Btn_Background.color = Color.gray;
		}

		
		// Reached only on the two color paths. The early gray returns skip this refresh.
		ViewInfo();
		
	}


	public void BuyBtn()
	{
		var list = GameManager.Instance.buildHighWayInfoList;
		int level = GameManager.Instance.highWayLevel;
		
		if( GameManager.Instance.buildBridgeLevel < 28 )
		{
			Debug.Log("★ 레벨이 28이하임");
			return ;
		}
		
		// Bought only once: any level above 0 shows MAX, as in BuyChk; the popup raises it further.
		if( level > 0 )
		{
			Debug.Log("★ 최고 레벨임!!");
			return ;
		}
		
		if( level == maxLavel )
		{
			Debug.Log("★ 최고 레벨임!!");
			return ;
		}
		
		if( GameManager.Instance.gameInfo.dia < list[level+1].price )
		{
			Debug.Log("★ 다이아가 부족함");
			return ;
		}
		
		
		// Paying before the increment matters: list[level+1] is read with the old level, so a
		// purchase at level 0 costs list[1].price.
		GameManager.Instance.gameInfo.dia -= list[level+1].price;
		
		GameManager.Instance.highWayLevel++;
		
		
		
		ViewInfo();
		
		GameManager.Instance.buildManager.BuyChk();
		
		GameManager.Instance.resourceChk.ViewInfo();
		GameManager.Instance.resourceChk.DiaTween();
		
		// The map objects reload after highWayLevel changes, so the newly bought highway can
		// appear.
		GameManager.Instance.buildManager.BuildGameObjLoad();
		

		GameManager.Instance.mainPopAction.CloseMainPop();
		GameManager.Instance.mainPopAction.activeNum = -1;


		// Started on the BuildHighWayAction instance by string, so the name must match
		// CarCreateCoru.
		GameManager.Instance.buildHighWayAction.StartCoroutine("CarCreateCoru");

	}
}
