/*
 * Holds a place entry's name, description, level, value and price.
 */
using UnityEngine;

public class PlaceInfo {
	public string name = string.Empty;
	public string explanation = string.Empty;
	public int level;
	public float value;
	public long price;
}
