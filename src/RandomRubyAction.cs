/*
 * Falling ruby effect: each enable places it at a random x between -45 and 45 and replays its
 * scale tween. It then drifts down and disables itself below local y -160.
 */
using UnityEngine;

public class RandomRubyAction : MonoBehaviour {
    private void OnEnable()
    {
        float numX = Random.Range(-45f, 45f);
        this.gameObject.transform.localPosition = new Vector3(numX, 0, 0);
        this.gameObject.GetComponent<TweenScale>().ResetToBeginning();
        this.gameObject.GetComponent<TweenScale>().enabled = true;
    }
    // Update is called once per frame
    void Update () {
        this.gameObject.transform.Translate(Vector3.down * Time.deltaTime * 0.3f);
        if(this.gameObject.transform.localPosition.y < -160f)
        {
            this.gameObject.SetActive(false);
        }

    }
}
