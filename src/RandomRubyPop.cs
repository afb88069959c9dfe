/*
 * Resets the popup on close, so the next open starts on ActionPop with ResultPop cleared and
 * hidden.
 */
using UnityEngine;

public class RandomRubyPop : MonoBehaviour {
    void OnDisable()
    {
        transform.Find("ActionPop").gameObject.SetActive(true);
        transform.Find("ResultPop").GetComponent<RollingResultPop>().ResetVal();
        transform.Find("ResultPop").gameObject.SetActive(false);      
    }
}
