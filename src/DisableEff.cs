using UnityEngine;

public class DisableEff : MonoBehaviour
{
	public DisableEff()
	{
	}

	public void DisableObj()
	{
		// Deactivates this GameObject and all its children; re-enabling needs an outside
		// reference.
		base.gameObject.SetActive(false);
	}
}
