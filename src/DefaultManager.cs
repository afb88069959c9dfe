/*
 * Turns the save-effect object on and, one second later, off again through a delayed call; Start
 * caches the shared text data.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DefaultManager : MonoBehaviour
{
    TextData textData;
    
    public GameObject GameSaveEff;    

    // Start is called before the first frame update
    void Start()
    {
        textData = GameManager.Instance.textData;
    }

    public void ViewGameSaveEff()
    {
        GameSaveEff.gameObject.SetActive(true);
        // Invoke finds the method by its string name, so renaming DisableGameSaveEff would leave
        // the effect visible.
        Invoke("DisableGameSaveEff", 1f);
    }

    public void DisableGameSaveEff()
    {
        GameSaveEff.gameObject.SetActive(false);
    }
}
