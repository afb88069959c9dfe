/*
 * Plays a rewarded video and, when it finishes, opens the random ruby popup and sets that
 * manager's adChk. An account whose adChk equals the fixed marker string skips the video and gets
 * the popup at once. This class keeps no in-progress flag, so it does not block repeated calls
 * itself.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds2 : MonoBehaviour
{
    public void ShowRewardedVideo()
    {
        // The buy button's collider is turned off on every path, even when the placement is not
        // ready.
        GameManager.Instance.adsManager.ButtonBuyBtnObj.GetComponent<Collider>().enabled = false;

        if (GameManager.Instance.gameInfo.adChk == "요요요미_광고제거_완료")
        {
            GameManager.Instance.randomRubyMachineManager.ActiveRandomRubyPop();
            GameManager.Instance.randomRubyMachineManager.adChk = true;
        }
        else
        {
            Debug.Log("유니티 광고");

            if (!Advertisement.IsReady("rewardedVideo"))
            {
                Debug.Log(string.Format("Ads not ready for placement '{0}'", "rewardedVideo"));
                return;
            }

            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("비디오 재생 완료 - 사용자에게 보상 제공");
            // The reward is granted only for Finished; Skipped and Failed are only logged.
            GameManager.Instance.randomRubyMachineManager.ActiveRandomRubyPop();
            GameManager.Instance.randomRubyMachineManager.adChk = true;
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("동영상을 건너 뛰었습니다. 플레이어에게 보상하지 마십시오.");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("동영상을 표시하지 못했습니다.");
        }
    }
}
