/*
 * Gathers the worker objects under WalkHumans and gives each one a slot number. It registers
 * itself with GameManager and shows as many workers as production level 0 allows.
 */
using UnityEngine;
using System.Collections.Generic;

public class WalkHumanManager : MonoBehaviour
{
    public GameObject WalkHumans;
    public List<GameObject> walkHumanList = new List<GameObject>();
    //--------------------------------
    void Awake()
    {
        // Includes inactive children. Only objects tagged "WalkHuman" count, and they are numbered
        // 0, 1, 2 in hierarchy order, so reordering the hierarchy changes which data each worker
        // uses.
        Transform[] arrtransform = WalkHumans.GetComponentsInChildren<Transform>(true);
        int i=0;
        for(int z=0; z<arrtransform.Length; z++)
        {
            if(arrtransform[z].tag == "WalkHuman")
            {
                walkHumanList.Add(arrtransform[z].gameObject);
                walkHumanList[i].GetComponent<WalkHumanAction>().slotNum = i;
                i++;
            }


        }
    }
    
    void Start()
    {
        GameManager.Instance.walkHumanManager = this;
        
        // Everything is hidden first, so only the workers allowed by the current level are shown.
        DisableWalkHuman();
        LoadWalkHuman();
    }

    //--------------------------------
    public void DisableWalkHuman()
    {
        for(int i=0; i<walkHumanList.Count; i++)
        {
            walkHumanList[i].SetActive(false);
        }
    }
    public void LoadWalkHuman()
    {
        int level = GameManager.Instance.productionLevelList[0];
         
        // The loop bound is inclusive: level 2 shows slots 0, 1 and 2. The level must stay below
        // the number of tagged workers.
        for(int i=0; i<=level; i++)
        {
            if(walkHumanList[i].activeSelf==false)
            {
                walkHumanList[i].SetActive(true);
            }
        }  
    }

    //--------------------------------

}
