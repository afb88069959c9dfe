/*
 * Runs the raw-water economy: one loop produces raw water into storage, and another sends it out
 * with pooled carrier objects. Awake collects descendants of WaterMove tagged "WaterMove". Start
 * registers this component, draws the display and starts both loops. CreateElec adds research slot
 * 2's amount every slot 1 interval, clamped to the maximum. MoveWaterCoru launches one idle
 * carrier every slot 3 interval, loads it with up to slot 4's amount and takes that from storage.
 * ViewInfo recomputes maxDirtyWater from research slot 0 on each call, so the maximum tracks
 * upgrades only when the display is refreshed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreateWaterChk : MonoBehaviour 
{
	public UISprite SpriteWaterValue;
	
	public GameObject WaterMove;
	public List<GameObject> waterMoveList;
	
	
	public UILabel LabelNeedDia;
	public UILabel LabelDirtyWaterStorage;
	public UILabel LabelDirtyWaterText;
	
	/// <summary>
	/// Shown with a leading minus as a cost.
	/// </summary>
	public int needDia=0; //필요한 잼
	
	//=========================================================================

	private void Awake()
	{	
		Transform[] transChildList=WaterMove.GetComponentsInChildren<Transform>(true);
		for(int i=0;i<transChildList.Length;i++)
		{
			if(transChildList[i].CompareTag("WaterMove"))
			{
				waterMoveList.Add(transChildList[i].gameObject);
			}	
		}
	}
	
	//초기화,
	private void Start () 
	{
		GameManager.Instance.createWaterChk=this;
		
		
		ViewInfo();
		StartCoroutine("CreateElec");
		StartCoroutine("MoveWaterCoru");
	}
	//=========================================================================
	
	//정보표시
	public void ViewInfo()
	{
		LabelNeedDia.text="-"+needDia.ToString("");//필요한
	
		List<ResearchInfo> rInfoList=GameManager.Instance.researchDic[0];
		int level=GameManager.Instance.researchLevelList[0];
		// Writes the maximum into shared gameInfo, so the production loop's cap uses the value
		// from the last ViewInfo call.
		GameManager.Instance.gameInfo.maxDirtyWater=(int)(rInfoList[level].value);//최대
		
		// Only the maximum is formatted with separators, so 1500 of 2000 reads "1500 / 2,000".
		LabelDirtyWaterStorage.text=GameManager.Instance.gameInfo.nowDirtyWater+" / "+GameManager.Instance.gameInfo.maxDirtyWater.ToString("n0");
		LabelDirtyWaterText.text=GameManager.Instance.textData.Texts[293].text;//원수
	
		
		// Float cast keeps the fraction, e.g. 50 of 200 fills to 0.25.
		SpriteWaterValue.fillAmount=(float)GameManager.Instance.gameInfo.nowDirtyWater/GameManager.Instance.gameInfo.maxDirtyWater;
	
		// The same fill is mirrored onto every sub-gauge sprite in the research popup.
		for(int i=0;i<GameManager.Instance.researchPopManager.SpriteElecValueSub.Count;i++)
		{
			GameObject obj=GameManager.Instance.researchPopManager.SpriteElecValueSub[i];
			UISprite sprite=obj.GetComponent<UISprite>();
			
			sprite.fillAmount=(float)GameManager.Instance.gameInfo.nowDirtyWater/GameManager.Instance.gameInfo.maxDirtyWater;
		}
	}
	//===================================================================
	//물 생성 Courotine
	private IEnumerator CreateElec()
	{
		while(true)
		{
			//연구 단위시간 가져오기
			// Research slot 1 gives the production interval, slot 2 the amount per tick.
			List<ResearchInfo> rInfoList=GameManager.Instance.researchDic[1];
			int level=GameManager.Instance.researchLevelList[1];
			float timer=rInfoList[level].value;
			
			yield return new WaitForSeconds(timer);
			
			// While storage is full nothing is produced, but the timer keeps cycling.
			if(GameManager.Instance.gameInfo.nowDirtyWater<GameManager.Instance.gameInfo.maxDirtyWater)
			{
				//연구 원수 생성 갯수 가져오기
				rInfoList=GameManager.Instance.researchDic[2];
				level=GameManager.Instance.researchLevelList[2];
				
				// Overshoot is clamped: 95 stored, max 100, gain 10 gives 105, cut back to 100.
				GameManager.Instance.gameInfo.nowDirtyWater+=(long)(rInfoList[level].value);
				if(GameManager.Instance.gameInfo.nowDirtyWater>GameManager.Instance.gameInfo.maxDirtyWater)
				{
					GameManager.Instance.gameInfo.nowDirtyWater=GameManager.Instance.gameInfo.maxDirtyWater;	
				}
				
				ViewInfo();
				// Both this display and the shared resource display are refreshed after a change.
				GameManager.Instance.resourceChk.ViewInfo();
			}
		}
		
	}
	//===================================================================
	//물 옮기기 Courotine
	private IEnumerator MoveWaterCoru()
	{
		while(true)
		{
			//연구 단위시간 가져오기
			// Research slot 3 gives the carry interval, slot 4 the amount per carrier.
			List<ResearchInfo> rInfoList=GameManager.Instance.researchDic[3];
			int level=GameManager.Instance.researchLevelList[3];
			float timer=rInfoList[level].value;
			
			
			yield return new WaitForSeconds(timer);
			
			//비활성화 되어있는 오브젝트 중 활성화 시킨다.
			for(int i=0;i<waterMoveList.Count;i++)
			{
				// Any pass that finds storage empty stops scanning, so no carrier leaves without
				// water.
				if(GameManager.Instance.gameInfo.nowDirtyWater>=1)
				{
					if(!waterMoveList[i].activeSelf)
					{
						// The tween is reset before activation so the carrier starts its path from
						// the beginning.
						waterMoveList[i].GetComponent<TweenPosition>().ResetToBeginning();
						waterMoveList[i].GetComponent<TweenPosition>().enabled=true;
						
						waterMoveList[i].SetActive(true);
						
						waterMoveList[i].GetComponent<WaterMove>().water=0;
			
						rInfoList=GameManager.Instance.researchDic[4];
						level=GameManager.Instance.researchLevelList[4];
			
						int water=(int)rInfoList[level].value;
						// The load is capped by what is stored: 3 stored with capacity 5 sends 3.
						if(water>GameManager.Instance.gameInfo.nowDirtyWater)
						{
							water=(int)GameManager.Instance.gameInfo.nowDirtyWater;	
						}
			
						waterMoveList[i].GetComponent<WaterMove>().water=water;
			
			
						// The full capacity is subtracted and then clamped at zero, which nets the
						// same as subtracting the load: 3 minus 5 gives -2, then 0.
						GameManager.Instance.gameInfo.nowDirtyWater-=(int)(rInfoList[level].value);
						if(GameManager.Instance.gameInfo.nowDirtyWater<0)
						{
							GameManager.Instance.gameInfo.nowDirtyWater=0;	
						}
			
						ViewInfo();
						GameManager.Instance.resourceChk.ViewInfo();
						// At most one carrier is launched per tick.
						break;
					}
				}
				else
				{
					break;
				}
			}
		}
	}
	//===================================================================
}
