/*
 * Holds a popup event's name, explanation, yes and no labels, result and dia and ruby rewards.
 */
using UnityEngine;

public class PopUpEventInfo {
	public string result = string.Empty;
	public long getDia;
	public long getRuby;

	public string name = string.Empty;
	public string explanation = string.Empty;
	public string yesStr = string.Empty;
	public string noStr = string.Empty;
}
