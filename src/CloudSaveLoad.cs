/*
 * Moves only gameInfo.adChk to and from cloud storage: saving uploads its text, and loading
 * overwrites it with the callback's string.
 */
using UnityEngine;

public class CloudSaveLoad : MonoBehaviour {

	public void CloudLoad() { //클라우드에서 로드
		Debug.Log("클라우드 로드");
		PlayCloudDataManager.Instance.LoadFromCloud(delegate(string dataToload) {
			GameManager.Instance.gameInfo.adChk = dataToload;
		});
	}

	public void CloudSave() { //클라우드에 저장
		Debug.Log("클라우드 저장");
		PlayCloudDataManager.Instance.SaveToCloud(GameManager.Instance.gameInfo.adChk.ToString());
	}
}
