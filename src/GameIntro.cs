/*
 * Shows seven intro texts on a panel while the tutorial flag is still false. Start loads the
 * texts, nearly stops game time and shows the first text; each tap on the back sprite advances to
 * the next, and after the last it restores normal time and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameIntro : MonoBehaviour
{
    private TextData textData;
    
    public GameObject PanelIntro;
    public UISprite SpriteBack;
    
    public UILabel textLabel;
    public int introCount;
    
    public List<string> textList = new List<string>();
    //--------------------------
    void Start()
    {
        textData = GameManager.Instance.textData;

        // Copies text entries 372 through 378 in order, so the intro always has seven pages.
        for(int i=0; i<7; i++)
        {
            textList.Add(textData.Texts[372+i].text);
        }
         
        if(GameManager.Instance.gameInfo.tutorialViewFlag==false)
        {
            Time.timeScale=0.01f;
            PanelIntro.SetActive(true);
            ActionIntro();
        }
    }
    private void ActionIntro( )
    {
        textLabel.text = textList[introCount];
    }
    public void IntroBackSpriteBtn()
    {
        textLabel.GetComponent<TweenColor>().ResetToBeginning();
        textLabel.GetComponent<TweenColor>().enabled = true;
        
        introCount ++;
        // After the seventh tap introCount equals the list size, so normal time returns and the
        // panel closes.
        if(introCount >= textList.Count)
        {
            Time.timeScale=1f;
            PanelIntro.SetActive(false);
            return;
        }
        ActionIntro();

    }

    //--------------------------
    
}
