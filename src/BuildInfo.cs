/*
 * Holds a building's text, level, price, multiplier value, needHuman, maxHuman and number.
 */
using UnityEngine;

public class BuildInfo {
	public string name = string.Empty;
	public string explanation = string.Empty;
	public int level;
	public long price;
	public float value; //배수
	public int needHuman;
	public int maxHuman;
	public int number;
}
