/*
 * Toggles a zoomed view of the game panel in which every worker shows its skill-up button.
 * WalkHumanZoomBtn chooses zoom in or out from zoomFlag, then turns on or off the skill-up button
 * of every worker in walkHumanManager. On zoom-out it also closes the upgrade popup. The two tween
 * methods scale and move PanelGame together between scale 1 at y 17 and scale 2.22 at y 510, and
 * set zoomFlag right away.
 */
using UnityEngine;

public class WalkHumanSkillUp : MonoBehaviour
{
    public GameObject PanelGame; // 줌이동할 판넬
    public bool zoomFlag; // true면 줌 활성화됨 => 일꾼들의 버튼이 항상 나온다

    public void WalkHumanZoomBtn()
    {
        Debug.Log("zoomFlag " + zoomFlag);
        // zoomFlag is read before the tween methods flip it, so each tap takes exactly one branch.
        if (zoomFlag == false) // zoom이 비활성화 상태일때
        {
            ActiveWalkHumanZoom(); // 줌 키고

            for (int i = 0; i < GameManager.Instance.walkHumanManager.walkHumanList.Count; i++)
            {
                GameManager.Instance.walkHumanManager.walkHumanList[i].GetComponent<WalkHumanAction>().ActiveSkillUpBtn(); // 일꾼 스킬업 버튼들을 다 키고 호출함
            }
        }
        else if (zoomFlag == true) // zoom이 활성화 상태일때
        {
            DisableWalkHumanZoom(); // 줌 끄고

            for (int i = 0; i < GameManager.Instance.walkHumanManager.walkHumanList.Count; i++)
            {
                GameManager.Instance.walkHumanManager.walkHumanList[i].GetComponent<WalkHumanAction>().DIsableSkillUpBtn(); // 일꾼 스킬업 버튼들을 다 끄고 호출함
            }

            // Runs after DisableWalkHumanZoom has set zoomFlag to false, so DisablePop takes its
            // zoom-off branch and hides the selected worker's button.
            GameManager.Instance.walkHumanSkillUPPop.DisablePop(); // 줌이 풀리기 전에 하위 창부터 끈다
        }
    }

    public void ActiveWalkHumanZoom()
    {
        // from and to are set before ResetToBeginning, so the tween restarts from the new start
        // value even if it was mid-play.
        PanelGame.GetComponent<TweenScale>().from = new Vector3(1,1,1);
        PanelGame.GetComponent<TweenScale>().to = new Vector3(2.22f, 2.22f, 1);
        PanelGame.GetComponent<TweenScale>().ResetToBeginning();
        PanelGame.GetComponent<TweenScale>().enabled = true;

        PanelGame.GetComponent<TweenPosition>().from = new Vector3(0, 17, 0);
        PanelGame.GetComponent<TweenPosition>().to = new Vector3(0, 510, 1);
        PanelGame.GetComponent<TweenPosition>().ResetToBeginning();
        PanelGame.GetComponent<TweenPosition>().enabled = true;

        // Set as soon as the tweens start, not when they finish, so a tap during the animation
        // reverses it.
        zoomFlag = true;
    }

    public void DisableWalkHumanZoom()
    {
        // The exact reverse of ActiveWalkHumanZoom, so the panel returns to scale 1 at y 17.
        PanelGame.GetComponent<TweenScale>().from = new Vector3(2.22f, 2.22f, 1);
        PanelGame.GetComponent<TweenScale>().to = new Vector3(1, 1, 1);
        PanelGame.GetComponent<TweenScale>().ResetToBeginning();
        PanelGame.GetComponent<TweenScale>().enabled = true;

        PanelGame.GetComponent<TweenPosition>().from = new Vector3(0, 510, 1);
        PanelGame.GetComponent<TweenPosition>().to = new Vector3(0, 17, 0);
        PanelGame.GetComponent<TweenPosition>().ResetToBeginning();
        PanelGame.GetComponent<TweenPosition>().enabled = true;

        zoomFlag = false;
    }
}
