/*
 * Deactivates the GameObject this component is attached to whenever DisableObj is called.
 */
using UnityEngine;

public class DisableGameObj : MonoBehaviour
{
    public void DisableObj()
    {
        // This also deactivates its children.
        gameObject.SetActive(false);
    }
}
