/*
 * Holds a ProductionDron entry's name, explanation texts, level, price and value.
 */
using UnityEngine;

public class ProductionDronInfo {
	public string name = string.Empty;
	public string explanation = string.Empty;
	public string subExplanation = string.Empty;
	public int level;
	public long price;
	public float value;
}
