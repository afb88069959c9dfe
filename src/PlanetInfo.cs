using UnityEngine;

public class PlanetInfo {

	/// <summary>
	/// BuyChk is a string, not a bool, and save and load must both treat it as a string.
	/// </summary>
	public string BuyChk = string.Empty;

	/// <summary>
	/// name has no save tag, so it is not kept in the save file.
	/// </summary>
	public string name = string.Empty; //행성 이름

	public long BuyPrice; //구입 비용(다이아)

	public float oZonePer; //오존수치 퍼센트
	public long oZonePrice; //오존수치 올리는데 드는 비용

	public float waterPer; //수질 퍼센트
	public long waterPrice; //수질 올리는데 드는 비용

	public float groundPer; //지표면 퍼센트
	public long groundPrice; //지표면 올리는데 드는 비용

	public float forestPer; //숲 퍼센트
	public long forestPrice; //숲 올리는데 드는 비용

	public long myPlanetPrice; //다음 화성 개발비용

	public long systemPlanetPrice; //다음 행성계 개발비용
}
