/*
 * Moves one gem leftward across the screen and settles its reward. Each time the object is
 * enabled, OnEnable picks dia or ruby, sets the starting price and travel speed, and starts a
 * per-frame coroutine. That coroutine moves the gem, finds workers with a tiny overlap sphere, and
 * calls GetResource once per new contact to raise the price. It pays out once the gem passes local
 * x -400. rubyFlag, price and getPriceFlag are shared between these three methods and are reset on
 * each enable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DiaRubyAction : MonoBehaviour 
{
	/// <summary>
	/// GetResource shows the entry at the worker's slot number, so each list needs more entries
	/// than the highest slot used.
	/// </summary>
	public List<GameObject> diaList=new List<GameObject>(); 
	public List<GameObject> rubyList=new List<GameObject>(); 
	
	/// <summary>
	/// Refilled every frame by the overlap test.
	/// </summary>
	public Collider[] colls;
	public GameObject Hemmer;
	public GameObject StarEff;
	
	public GameObject dias;
	public GameObject rubys;
	
	/// <summary>
	/// Chosen on each enable; decides which list is shown, how the price grows and which currency
	/// is paid.
	/// </summary>
	private bool rubyFlag=false;
	
	public long price=0;
	private float speed;
	
	/// <summary>
	/// Stays true while a worker is touching, so one contact pays only once.
	/// </summary>
	public bool getPriceFlag=false;
	
	public GameObject LabelPriceInfo;
	
	public GameObject SpriteCritlcalEff;
	public GameObject SpriteCritlcalEffBack;
	
	//===================================================================
	
	private void Awake()
	{	
		// Includes inactive descendants, so hidden variants are collected too.
		Transform[] transChildList=dias.GetComponentsInChildren<Transform>(true);
		
		foreach(Transform child in transChildList)
		{
			if(child.CompareTag("Dia"))
			{
				diaList.Add(child.gameObject);
			}	
		}
		
		transChildList=rubys.GetComponentsInChildren<Transform>(true);
		
		foreach(Transform child in transChildList)
		{
			if(child.CompareTag("Ruby"))
			{
				rubyList.Add(child.gameObject);
			}	
		}
	}
	
	private void OnEnable()
	{	
		for(int i=0;i<diaList.Count;i++)
		{
			diaList[i].SetActive(false);
		}
		// Requires at least one entry in each list.
		diaList[0].SetActive(true);
		
		for(int i=0;i<rubyList.Count;i++)
		{
			rubyList[i].SetActive(false);
		}
		rubyList[0].SetActive(true);
		
		SpriteCritlcalEff.SetActive(false);
		SpriteCritlcalEffBack.SetActive(false);
		  
		price=0;
	
		
		
		//생산력 가져오기
		List<ProductionInfo> pInfoList=GameManager.Instance.productionDic[5];
		int Level=GameManager.Instance.productionLevelList[5];
		// A production value of 100 gives a speed of 6.5 units per second.
		speed=pInfoList[Level].value*0.065f;
		
		// All variants are hidden again here; the chosen kind's first entry is shown once the type
		// is decided.
		for(int i=0;i<diaList.Count;i++)
		{
			diaList[i].SetActive(false);
		}
	
		for(int i=0;i<rubyList.Count;i++)
		{
			rubyList[i].SetActive(false);
		}
		
		rubyFlag=false;
		
		//시작할 때마다 루비, 다이아 결정해줌
		float randomValue=Random.Range(0f,100f);
		
		pInfoList=GameManager.Instance.productionDic[8];
		Level=GameManager.Instance.productionLevelList[8];
		
		float randomProb=pInfoList[Level].value;
		
		// With a production value of 5, roughly 5 percent of gems become rubies.
		if(randomValue<=randomProb)
		{
			rubyFlag=true;
			GameManager.Instance.createDiaRuby.ActiveCreateEff(true);
		}
		else
		{
			rubyFlag=false;
			GameManager.Instance.createDiaRuby.ActiveCreateEff(false);
		}
		
		if(rubyFlag==false)
		{
			diaList[0].SetActive(true);	
			
			//다이아 생산 갯수 가져오기
		
			pInfoList=GameManager.Instance.productionDic[7];
			Level=GameManager.Instance.productionLevelList[7];
			
			// A dia starts at production table 7's amount; a ruby starts at 1.
			price=(long)(pInfoList[Level].value);
		}
		else
		{
			rubyList[0].SetActive(true);	
			price=1;
		}
			
		// Unity stops this coroutine when the object is deactivated, so starting it on each enable
		// leaves one running loop.
		StartCoroutine("UpdateCoru");
		
	}
	private IEnumerator UpdateCoru()
	{
		while(true)
		{
			//트리거러와 충돌했는지 확인한다.
			colls=Physics.OverlapSphere(gameObject.transform.position,0.01f);
			
			//작업자한테 닿지 않고 숲으로 보내면 없어짐
			if(gameObject.transform.localPosition.x<-400)
			{
				// Past the left edge the accumulated price is paid in the chosen currency and the
				// shared displays and effects are updated.
				if(rubyFlag==false)
				{
					GameManager.Instance.gameInfo.dia+=price;
					GameManager.Instance.resourceChk.ViewInfo();
					GameManager.Instance.resourceChk.DiaTween();
					GameManager.Instance.createDiaRuby.DiaEndEff(price);
				}
				else
				{
					GameManager.Instance.gameInfo.ruby+=price;
					GameManager.Instance.resourceChk.ViewInfo();
					GameManager.Instance.resourceChk.RubyTween();
					GameManager.Instance.createDiaRuby.RubyEndEff(price);
				}
				
				// Reset to the origin and deactivated, so the next enable starts the trip over.
				gameObject.transform.localPosition=Vector3.zero;
				gameObject.SetActive(false);
			}
		
			//검사한다.
			bool conflictFlag=false; //충돌체크
			// Only the first worker collider found counts in a frame.
			for(int i=0;i<colls.Length;i++)
			{
				//인간일 때
				if(colls[i].CompareTag("WalkHuman"))
				{
					colls[i].GetComponent<WalkHumanAction>().ActiveWalkAnim();
					conflictFlag=true;
					
					//한번만 하도록
					if(getPriceFlag==false)
					{
						// The flag is cleared as soon as contact ends, so touching another worker
						// or the same worker again pays again.
						getPriceFlag=true;
						int slotNum=colls[i].GetComponent<WalkHumanAction>().slotNum;
				 		GetResource(slotNum);
					}
					
					break;
				}
			}
			
			
			//충돌했으면 속도 느리게 한다 & 반대방향으로 이동 
			if(conflictFlag==true)
			{
				if(!Hemmer.activeSelf)
				{
					Hemmer.SetActive(true);	
				}
				
				if(!StarEff.activeSelf)
				{
					StarEff.SetActive(true);	
				}
				
				
				// While touching, movement drops to a seventh: 6.5 becomes about 0.93 per second.
				gameObject.transform.Translate(Vector3.left*(speed/7)*Time.deltaTime);
			}
			else
			{
				//충돌 범위에서 벗어났으면 다시 갯수 체크
				if(getPriceFlag==true)
				{
					getPriceFlag=false;
				}
				
				if(Hemmer.activeSelf)
				{
					Hemmer.SetActive(false);	
				}
				
				if(StarEff.activeSelf)
				{
					StarEff.SetActive(false);	
				}
				
				
				gameObject.transform.Translate(Vector3.left*speed*Time.deltaTime);
			}
			// One pass per rendered frame.
			yield return null;
		}
	}
	//===================================================================
	//정보 표시&얻기
	public void GetResource(int slotNum)
	{ 	
		//인간 경험치 획득
		GameManager.Instance.walkHumanManager.walkHumanList[slotNum].GetComponent<WalkHumanAction>().ExpChk();
		
		WalkHumanInfo wInfo=GameManager.Instance.walkHumanInfoList[slotNum];
		
		
		//다이아일때
		if(rubyFlag==false)
		{
			// The cast truncates the random value to a whole number.
			int val=(int)Random.Range(wInfo.minValue,wInfo.maxValue);
			
			// Integer Range excludes 101, giving 1 to 100, so the chance is exact from 0 to 100.
			int proVal=Random.Range(1,101);
			
			// criticalPerValue reads as a percent: 25 means proVal 1 to 25 crits, a 25 percent
			// chance.
			if(proVal<=wInfo.criticalPerValue)
			{
				// A roll of 40 with a multiplier of 1.5 adds 60.
				float critVal=(val*wInfo.criticalDamValue);
				val=(int)critVal;	
				price+=val;
				SpriteCritlcalEff.SetActive(true);
				SpriteCritlcalEffBack.SetActive(true);
			}
			else
			{
				price+=val;	
			}
			
			
			if(!LabelPriceInfo.activeSelf)
			{
				LabelPriceInfo.SetActive(true);	
			}
			
			float colorOffset=1f/255f;
			// The label shows the running total, not just this contact's gain.
			LabelPriceInfo.GetComponent<UILabel>().text="+"+(price.ToString("n0"));
			LabelPriceInfo.GetComponent<UILabel>().color=new Color(colorOffset*0f,colorOffset*86f,colorOffset*255f);
			
			//Tween 설정
			LabelPriceInfo.GetComponent<TweenPosition>().ResetToBeginning();
			LabelPriceInfo.GetComponent<TweenPosition>().enabled=true;
			
			LabelPriceInfo.GetComponent<TweenScale>().ResetToBeginning();
			LabelPriceInfo.GetComponent<TweenScale>().enabled=true;
			
			for(int i=0;i<diaList.Count;i++)
			{
				diaList[i].SetActive(false);
			}
			// The visible dia sprite switches to match the worker's slot.
			diaList[slotNum].SetActive(true);
			
			
			dias.GetComponent<TweenScale>().ResetToBeginning();
			dias.GetComponent<TweenScale>().enabled=true;
		}
		else //루비일 때
		{
			// A ruby gains exactly 1 per contact, whatever the worker's stats.
			price+=1;
		
			if(!LabelPriceInfo.activeSelf)
			{
				LabelPriceInfo.SetActive(true);	
			}
			
			float colorOffset=1f/255f;	
			LabelPriceInfo.GetComponent<UILabel>().text="+"+(price.ToString("n0"));
			LabelPriceInfo.GetComponent<UILabel>().color=new Color(colorOffset*255f,colorOffset*69f,colorOffset*69f);
			
			
			
			//Tween 설정
			LabelPriceInfo.GetComponent<TweenPosition>().ResetToBeginning();
			LabelPriceInfo.GetComponent<TweenPosition>().enabled=true;
			
			LabelPriceInfo.GetComponent<TweenScale>().ResetToBeginning();
			LabelPriceInfo.GetComponent<TweenScale>().enabled=true;
			
			for(int i=0;i<rubyList.Count;i++)
			{
				rubyList[i].SetActive(false);
			}
			rubyList[slotNum].SetActive(true);
			
			
			rubys.GetComponent<TweenScale>().ResetToBeginning();
			rubys.GetComponent<TweenScale>().enabled=true;
		}	
		
		if(GameManager.Instance.gameInfo.soundEffFlag==true)
		{
			// Requires an AudioSource on this gem object.
			gameObject.GetComponent<AudioSource>().Play();	
		}	
	}
	//===================================================================
	public void DisableLabelPriceInfo()
	{
		// Hides the price label and both critical sprites together.
		LabelPriceInfo.SetActive(false);
		SpriteCritlcalEff.SetActive(false);
		SpriteCritlcalEffBack.SetActive(false);
	}
	//===================================================================
	//검사 범위( 충돌 범위 )
	private void OnDrawGizmos()
	{
		// Same radius as the overlap test, so the editor shows the exact detection area.
		Gizmos.DrawWireSphere(gameObject.transform.position,0.01f);
	}
	
	//===================================================================
}
