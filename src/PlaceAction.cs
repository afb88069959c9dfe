/*
 * Shows the building objects of one place according to saved building levels. Awake gathers every
 * transform under this object tagged BuildObj, in hierarchy order, into BuildList and hides them
 * all. Unity runs Awake before the first OnEnable, so the list is filled by the time OnEnable
 * calls LoadBuild. LoadBuild pairs BuildList[i] with entry i of the GameManager level list chosen
 * by placeSlotNum, so the order of the tagged children must match the order of that level list.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaceAction : MonoBehaviour
{
    /// <summary>
    /// Chooses which GameManager level list LoadBuild reads: 0 reads place_1_LevelList and so on up
    /// to 8 for place_9_LevelList. Any other value leaves every building hidden.
    /// </summary>
    public int placeSlotNum;
    public List<GameObject> BuildList = new List<GameObject>();

    void Awake()
    {
        // Passing true includes inactive children. The result also holds this object's own
        // transform, which is added too if it carries the tag.
        Transform[] buildGroups = this.gameObject.GetComponentsInChildren<Transform>(true);

        //자식 스프라이트 list에 추가
        for (int i = 0; i < buildGroups.Length; i++)
        {
            if (buildGroups[i].CompareTag("BuildObj"))
            {
                BuildList.Add(buildGroups[i].gameObject);
            }
        }

        //전체 비활성화
        for (int i = 0; i < BuildList.Count; i++)
        {
            BuildList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Runs each time the object is activated, so the buildings are rebuilt from the current levels
    /// whenever the place is shown again.
    /// </summary>
    void OnEnable()
    {
        LoadBuild();
    }

    /// <summary>
    /// Can also be called directly to refresh the buildings after a level changes, without toggling
    /// the object. It hides everything first so buildings from an earlier state do not stay
    /// visible.
    /// </summary>
    public void LoadBuild()
    {
        //전체 비활성화
        for (int i = 0; i < BuildList.Count; i++)
        {
            if (BuildList[i].activeSelf == true)
            {
                BuildList[i].SetActive(false);
            }
        }

        //레벨에 따라 건물 활성화
        switch (placeSlotNum)
        {
            // Example: a place_1_LevelList of [2, 0, 1] activates BuildList[0] and BuildList[2]
            // and leaves BuildList[1] hidden, since only a level above 0 counts as built.
            case 0:
                for (int i = 0; i < GameManager.Instance.place_1_LevelList.Count; i++)
                {
                    if (GameManager.Instance.place_1_LevelList[i] > 0)
                    {
                        BuildList[i].SetActive(true);
                    }
                }
                break;

            case 1:
                for (int i = 0; i < GameManager.Instance.place_2_LevelList.Count; i++)
                {
                    if (GameManager.Instance.place_2_LevelList[i] > 0)
                    {
                        BuildList[i].SetActive(true);
                    }
                }
                break;

            case 2:
                for (int i = 0; i < GameManager.Instance.place_3_LevelList.Count; i++)
                {
                    if (GameManager.Instance.place_3_LevelList[i] > 0)
                    {
                        BuildList[i].SetActive(true);
                    }
                }
                break;

            case 3:
                for (int i = 0; i < GameManager.Instance.place_4_LevelList.Count; i++)
                {
                    if (GameManager.Instance.place_4_LevelList[i] > 0)
                    {
                        BuildList[i].SetActive(true);
                    }
                }
                break;

            case 4:
                for (int i = 0; i < GameManager.Instance.place_5_LevelList.Count; i++)
                {
                    if (GameManager.Instance.place_5_LevelList[i] > 0)
                    {
                        BuildList[i].SetActive(true);
                    }
                }
                break;

            case 5:
                for (int i = 0; i < GameManager.Instance.place_6_LevelList.Count; i++)
                {
                    if (GameManager.Instance.place_6_LevelList[i] > 0)
                    {
                        BuildList[i].SetActive(true);
                    }
                }
                break;

            case 6:
                for (int i = 0; i < GameManager.Instance.place_7_LevelList.Count; i++)
                {
                    if (GameManager.Instance.place_7_LevelList[i] > 0)
                    {
                        BuildList[i].SetActive(true);
                    }
                }
                break;

            case 7:
                for (int i = 0; i < GameManager.Instance.place_8_LevelList.Count; i++)
                {
                    if (GameManager.Instance.place_8_LevelList[i] > 0)
                    {
                        BuildList[i].SetActive(true);
                    }
                }
                break;

            case 8:
                for (int i = 0; i < GameManager.Instance.place_9_LevelList.Count; i++)
                {
                    if (GameManager.Instance.place_9_LevelList[i] > 0)
                    {
                        BuildList[i].SetActive(true);
                    }
                }
                break;
        }
    }
}
