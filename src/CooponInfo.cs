/*
 * Holds one coupon code with the dia and ruby amounts it grants.
 */
using UnityEngine;

public class CooponInfo {
	public string code = string.Empty;
	public long giveDia;
	public long giveRuby;
}
