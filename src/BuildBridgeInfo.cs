/*
 * Holds a bridge upgrade's name, description, level, price and value.
 */
using UnityEngine;

public class BuildBridgeInfo {
	public string name = string.Empty;
	public string explanation = string.Empty;
	public int level;
	public long price;
	public float value;
}
