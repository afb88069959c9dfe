/*
 * Deactivates the GameObject this component is attached to when DisableObj is called.
 */
using UnityEngine;

public class DisableEff : MonoBehaviour
{
	public void DisableObj()
	{
		gameObject.SetActive(false);
	}
}
