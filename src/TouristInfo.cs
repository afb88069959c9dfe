/*
 * Holds a tourist's dia amount, which GameSaveLoad saves per list index.
 */
using UnityEngine;

public class TouristInfo {
	public int dia;
}
