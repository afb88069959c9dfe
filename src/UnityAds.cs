/*
 * Plays a rewarded video through Unity Ads and grants adsManager's bonus only when the video
 * finishes. Accounts whose adChk equals the fixed marker string get the bonus at once, with no
 * video. adShowing blocks new requests from the start of a request until the result callback runs,
 * the bonus is granted directly, or the placement is found not ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    private bool adShowing;

    // Initialize the Ads service:
    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID");
    }

    public void ShowRewardedVideo()
    {
        // Repeated taps while a video is running are ignored.
        if (adShowing)
        {
            Debug.Log("플래그");
            return;
        }

        adShowing = true;
        // The buy button's collider is turned off before any branch, so it stays off on every path
        // through this method.
        GameManager.Instance.adsManager.ButtonBuyBtnObj.GetComponent<Collider>().enabled = false;

        if (GameManager.Instance.gameInfo.adChk == "요요요미_광고제거_완료") // 광고 보지 않는 상품을 구매한 계정일때 보상을 바로준다
        {
            GameManager.Instance.adsManager.GetAdBonus();
            adShowing = false;
        }
        else
        {
            Debug.Log("유니티 광고");

            if (!Advertisement.IsReady("rewardedVideo"))
            {
                Debug.Log(string.Format("Ads not ready for placement '{0}'", "rewardedVideo"));
                adShowing = false;
                return;
            }

            // HandleShowResult runs asynchronously when the video ends, so adShowing stays true
            // until then.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("비디오 재생 완료 - 사용자에게 보상 제공");
            GameManager.Instance.adsManager.GetAdBonus();
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("동영상을 건너 뛰었습니다. 플레이어에게 보상하지 마십시오.");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("동영상을 표시하지 못했습니다.");
        }
 
        // Cleared for every result, so a skipped or failed video still allows a new request.
        adShowing = false;
    }
}
