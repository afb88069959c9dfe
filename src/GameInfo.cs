using UnityEngine;

public class GameInfo {
	//리뷰 시 또는 인앱결제가 막혀있을 경우 튜토리얼을 클리어한것으로 하기 위해서
	public bool reviewFlag;

	//튜토리얼 한번만 보게 하기위해
	public bool tutorialViewFlag;

	////////////////////////
	//광고
	////////////////////////
	//광고를 제거했는지 여부
	public string adChk = "요요요미_광고제거_안함";

	//게임사운드 음소거 동작 여부 체크
	public bool BGMFlag = true;
	//게임효과음 음소거 동작 여부 체크
	public bool soundEffFlag = true;

	/// <summary>
	/// This is saved and loaded like the other fields, so it keeps its value across sessions.
	/// </summary>
	public bool firstSet; //기본시설 설정했는지 확인(세이브로드 최초 오류 막기)

	public int level = 1;
	public long nowExp;
	public long maxExp = 1000;

	/// <summary>
	/// This is the starting amount only; GameLoad overwrites it when a save file exists.
	/// </summary>
	public long dia = 2000;
	public long ruby;

	public long nowWater;
	public long maxWater = 100;
	public long nowDirtyWater;
	public long maxDirtyWater = 100;
	public long nowHuman;
	public long maxHuman;

	/// <summary>
	/// Saved and loaded as int, so both sides must stay int.
	/// </summary>
	public int rubyPrice = 5000; //1달러
	public float MTOWaitTimer;
	public float bankWaitTimer;
	public float stockWaitTimer;
	public int buildNeedWater; //관광객 유치 필요량

	//특정건물 지으면 필요수량 x
	public bool noBuildNeedWaterFlag;

	public long adDia = 10000;
	public long adRuby = 10;

	//세금
	public long taxPrice;
	public float taxTimer;


	//구글로그인
	public string googleId = string.Empty;
	/// <summary>
	/// Neither Google field is written by GameSave, so they are not in the save file.
	/// </summary>
	public string googlePw = string.Empty;

	/// <summary>
	/// Index of the next tip GameTip shows; it is saved so tips resume where they stopped.
	/// </summary>
	public int tipNum;
}
