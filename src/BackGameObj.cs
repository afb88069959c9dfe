/*
 * Moves one background object left to right across the screen; each time it is enabled it restarts
 * at x -500 with a random height, scale, drift speed and child spin duration.
 */
using UnityEngine;

public class BackGameObj : MonoBehaviour
{
	float speed;

	void OnEnable()
	{
		Vector3 _pos = this.gameObject.transform.localPosition;
		_pos.x = -500;
		_pos.y = Random.Range(-200.0f, 315.0f);
		this.gameObject.transform.localPosition = _pos;

		float _scale = Random.Range(0.2f, 0.7f);
		this.gameObject.transform.localScale = new Vector3(_scale, _scale, _scale);

		speed = Random.Range(0.1f, 0.5f);

		float duration = Random.Range(1.0f, 4.0f);
		this.gameObject.transform.Find ("Sprite").GetComponent<TweenRotation> ().duration = duration;
	}

	void LateUpdate()
	{
		this.gameObject.transform.Translate (Vector3.right * Time.deltaTime * speed);

		// Once past x 500 the object disables itself, so the next activation can reuse it from the
		// left edge.
		if (this.gameObject.transform.localPosition.x > 500) {
			this.gameObject.SetActive (false);
		}
	}
}
