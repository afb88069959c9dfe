using UnityEngine;

public class FPSSetting : MonoBehaviour {

	public int frame;
	
	private void Awake()
	{
		// Keeps the screen awake so the idle game keeps running while untouched.
		Screen.sleepTimeout=SleepTimeout.NeverSleep; //종료처리 ×
		// targetFrameRate is ignored while vSync is on, so vSync must be off first.
		QualitySettings.vSyncCount=0; //VSync가 되면 targetFrameRate을 사용할 수 없으므로, 0으로 설정
		Application.targetFrameRate=frame;
		Debug.Log("★ 현재 프레임 : " + Application.targetFrameRate);
	}
}
