/*
 * Copies the stored Google id from gameInfo into a label on request.
 */
using UnityEngine;

public class GoogleIdUI : MonoBehaviour {

	public UILabel LabelGoogleId;

	public void ViewGoogleIdUi(){
		LabelGoogleId.text = GameManager.Instance.gameInfo.googleId;
	}

}
