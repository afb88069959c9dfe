/*
 * Moves one pooled car across the highway. BuildHighWayAction activates it, and it deactivates
 * itself at the far edge so it can be reused. OnEnable picks a lane and direction: only the lower
 * lane (0–1) below highway level 30, and both lanes (0–3) from level 30 on. It places the car at x
 * ±500 and flips the sprite for leftward travel. Update moves the car each frame and calls
 * GateAction once per trip when it passes x ±325.
 */
using UnityEngine;

public class BuildHighWayCar : MonoBehaviour 
{
	private float speed;

	private int startingPos;

	/// <summary>
	/// Reset in OnEnable, so a reused car pays a toll again on each new trip.
	/// </summary>
	private bool gateChk = false;

	void OnEnable()
	{
		gateChk = false;

		Vector3 pos = this.gameObject.transform.localPosition;

		if (GameManager.Instance.highWayLevel < 30)
		{
			startingPos = 		Random.Range(0, 2);
		}
		else
		{
			startingPos = Random.Range(0, 4);
		}
		
		// Positions 0 and 1 are the lower lane at y −270, rightward and leftward. Positions 2 and
		// 3 are the upper lane at y 63.
		if (startingPos == 0)
		{
			pos.x = -500;
			pos.y = -270;
			
			this.gameObject.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;
		}
		else if (startingPos == 1)
		{
			pos.x = 500;
			pos.y = -270;

			this.gameObject.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
		}
		
		if (startingPos == 2)
		{
			pos.x = -500;
			pos.y = 63;

			this.gameObject.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;
		}
		else if (startingPos == 3)
		{
			pos.x = 500;
			pos.y = 63;
			
			this.gameObject.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
		}

		this.gameObject.transform.localPosition = pos;
		// A new random speed of 0.2–0.4 is set on each activation. Update multiplies it by
		// Time.deltaTime, so motion does not depend on frame rate.
		speed = Random.Range(0.2f, 0.4f);
	}




	void Update()
	{

		if (startingPos == 0)
		{
			this.gameObject.transform.Translate(Vector3.right * Time.deltaTime * speed);

			if (this.gameObject.transform.localPosition.x > 500)
				this.gameObject.SetActive(false);

			if( this.gameObject.transform.localPosition.x > 325 && !gateChk)
			{
				gateChk = true;
				// Gate indices: the lower lane rightward pays at gate 1 and leftward at gate 0;
				// the upper lane rightward pays at gate 3 and leftward at gate 2.
				GameManager.Instance.buildHighWayAction.GateAction(1);
			}
		}
		else if (startingPos == 1)
		{
			this.gameObject.transform.Translate(-Vector3.right * Time.deltaTime * speed);

			if (this.gameObject.transform.localPosition.x < -500)
				this.gameObject.SetActive(false);

			if( this.gameObject.transform.localPosition.x < -325 && !gateChk)
			{
				gateChk = true;
				GameManager.Instance.buildHighWayAction.GateAction(0);
			}
		}

		// This is a separate if chain, but startingPos holds one value, so only one branch moves
		// the car each frame.
		if (startingPos == 2)
		{
			this.gameObject.transform.Translate(Vector3.right * Time.deltaTime * speed);
			if (this.gameObject.transform.localPosition.x > 500)
				this.gameObject.SetActive(false);

			if( this.gameObject.transform.localPosition.x > 325 && !gateChk)
			{
				gateChk = true;
				GameManager.Instance.buildHighWayAction.GateAction(3);
			}
		}
		else if (startingPos == 3)
		{
			this.gameObject.transform.Translate(-Vector3.right * Time.deltaTime * speed);
			if (this.gameObject.transform.localPosition.x < -500)
				this.gameObject.SetActive(false);

			if( this.gameObject.transform.localPosition.x < -325 && !gateChk)
			{
				gateChk = true;
				GameManager.Instance.buildHighWayAction.GateAction(2);
			}
		}
	}
}
