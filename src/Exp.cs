/*
 * Draws the player's level and experience bar and handles reaching the requirement. On a level-up
 * it clears experience, raises the requirement by a quarter up to a cap of ten trillion,
 * increments the level, opens the level-up popup and submits the leaderboard score. Call ExpBarChk
 * after experience changes. At most one level is gained per call.
 */
using UnityEngine;

public class Exp : MonoBehaviour 
{
	public GameObject BuildLevelUpPop;
	public UILabel levelLabel;
	public UISprite expBarSprite;
	
	public GameObject GooglePlay;
	
	//=========================================================================
	//초기화,
	public void Start () 
	{
		GameManager.Instance.exp=this;
		ExpBarChk();
	}
	//=========================================================================
	//경험치 게이지관련 정보 표시
	public void ExpBarChk()
	{
		expBarSprite.fillAmount=(float)GameManager.Instance.gameInfo.nowExp/GameManager.Instance.gameInfo.maxExp;
		
		expBarSprite.GetComponent<TweenColor>().ResetToBeginning();
		expBarSprite.GetComponent<TweenColor>().enabled=true;
		
		levelLabel.text=GameManager.Instance.gameInfo.level.ToString("");
			
		if(GameManager.Instance.gameInfo.nowExp>=GameManager.Instance.gameInfo.maxExp) //갖고 있는 경험치가 필요 경험치보다 클때 
		{
			// Any excess experience is discarded, not carried into the new level.
			GameManager.Instance.gameInfo.nowExp=0;
			// A requirement of 1000 becomes 1000 + 250 = 1250.
			GameManager.Instance.gameInfo.maxExp=GameManager.Instance.gameInfo.maxExp+(GameManager.Instance.gameInfo.maxExp/100*25);
			if(GameManager.Instance.gameInfo.maxExp>10000000000000) //맥스 10조
			{
				GameManager.Instance.gameInfo.maxExp=10000000000000;	
			}
			
			GameManager.Instance.gameInfo.level++;
			
			levelLabel.text=GameManager.Instance.gameInfo.level.ToString("");
			// Redrawn because the first fill used the values from before the level-up.
			expBarSprite.fillAmount=(float)GameManager.Instance.gameInfo.nowExp/GameManager.Instance.gameInfo.maxExp;
			
			BuildLevelUpPop.SetActive(true);
			
			GooglePlay.GetComponent<LeaderBoard>().SendBoardScore();
		}	
	}

	//=========================================================================

}
