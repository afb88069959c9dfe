/*
 * Gathers every GameObject under PanelPop tagged "Pop", including inactive ones and PanelPop
 * itself if it carries the tag, once in Awake. In Start it registers itself on GameManager.
 * DisableAllPop then turns off whichever of those gathered objects is currently active.
 */
using UnityEngine;
using System.Collections.Generic;

public class SubPopManager : MonoBehaviour
{
    public GameObject PanelPop;
    public List<GameObject> SubPopList = new List<GameObject>();

    void Awake() // 시작시
    {
        Transform[] arrTransform = PanelPop.GetComponentsInChildren<Transform>(true); // 비활성화된 오브젝트들까지 체크하기위해 true

        for (int i = 0; i < arrTransform.Length; i++)
        {
            if (arrTransform[i].CompareTag ("Pop")) // 등록된 오브젝트면 실행
            {
                // The list is filled only once, so popups created under PanelPop later are not
                // tracked.
                SubPopList.Add(arrTransform[i].gameObject);
            }
        }
    }

    void Start()
    {
        GameManager.Instance.subPopManager = this;
    }

    public void DisableAllPop()
    {
        for (int i = 0; i < SubPopList.Count; i++)
        {
            if (SubPopList[i].activeSelf)
            {
                SubPopList[i].SetActive(false);
            }
        }
    }
}
