using UnityEngine;

/// <summary>
/// GameSaveLoad writes and reads every field here by name, so the types must match on both sides.
/// </summary>
public class BuildBank {
	/// <summary>
	/// Read back as int on load; changing the type needs a matching change in GameLoad.
	/// </summary>
	public int interestPer = 3;
	public long InDia;

	public long moreDia;	//다음주에 받을 돈

	public int capitalPer = 20; //자본금
	public long capitalDia; //자본금이 얻어주는 다이아

	public int capitalUpgradePrice; //자본금 업그레이드 가격
	public bool capitalUpgradeFlag; //자본금 업그레이드 했는지

	public bool existFlag;

	public int bankInfoTime;
}
