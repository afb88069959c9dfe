/*
 * Spawns pooled gem objects on a timer and plays the shared start and finish effects around each
 * one's trip. Awake collects every descendant of DiaRubys tagged "DiaRuby", and Start registers
 * this component on GameManager and starts a loop. On each pass the loop waits an interval read
 * from production table 6 at its current level, then switches on one idle pooled object.
 * DiaRubyAction calls ActiveCreateEff when a gem is enabled and DiaEndEff or RubyEndEff when it
 * pays out. Each end call shows its own "+amount" popup, hides the other popup and flashes EndEff.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreateDiaRuby : MonoBehaviour 
{
	public List<GameObject> DiaRubyList=new List<GameObject>();
	public GameObject DiaRubys;
	public GameObject CreateEff;
	public GameObject EndEff;
	
	public GameObject PlusWaterEff;
	public UILabel PlusWaterEff_LabelEff;
	
	public GameObject PlusRubyEff;
	public UILabel PlusRubyEff_LabelEff;

	//===================================================================
	
	private void Awake()
	{	
		// Passing true includes inactive children, so pooled objects that start hidden are still
		// found; the pool is fixed once Awake finishes.
		Transform[] transChildList=DiaRubys.GetComponentsInChildren<Transform>(true);
		
		foreach(Transform child in transChildList)
		{
			if(child.CompareTag("DiaRuby"))
			{
				DiaRubyList.Add(child.gameObject);
			}	
		}
	}
	private void Start()
	{
		// Other scripts reach this instance through GameManager.Instance.createDiaRuby, so their
		// calls depend on this Start having run.
		GameManager.Instance.createDiaRuby=this;
		// Starting the coroutine by name means StopCoroutine("CreateDiaRubyCoru") is the way to
		// halt it.
		StartCoroutine("CreateDiaRubyCoru");
	}
	
	private IEnumerator CreateDiaRubyCoru()
	{
		while(true)
		{
			//생산력 가져오기
			// Production slot 6 holds the spawn interval in seconds, indexed by its current level.
			List<ProductionInfo> pInfoList=GameManager.Instance.productionDic[6];
			// The level indexes pInfoList directly, so it must stay within the list's range.
			int Level=GameManager.Instance.productionLevelList[6];
			
			
			float timer=pInfoList[Level].value;
			
			
			// The interval is read again on every pass, so an upgrade takes effect after the wait
			// that is already running.
			yield return new WaitForSeconds(timer);
			
			//개체수만큼 놨으면 활성화
			for(int i=0;i<DiaRubyList.Count;i++)
			{
				// Only the first idle object is activated per tick; when the whole pool is active
				// the tick does nothing.
				if(!DiaRubyList[i].activeSelf)
				{
					DiaRubyList[i].SetActive(true);
					break;
				}
			}
		}
	}
	//===================================================================
	//생성 이펙트 표시 
	public void ActiveCreateEff(bool flag)
	{
		if(!CreateEff.activeSelf)
		{
			CreateEff.SetActive(true);	
		}
		
		// true gives a red flash and false a cyan one; both fade alpha from 0.5 to 0.
		TweenColor tweenColor=CreateEff.GetComponent<TweenColor>();
		if(flag==false)
		{
			tweenColor.from=Color.cyan;
			tweenColor.to=Color.cyan;
			// Color is a struct and from is a field, so setting a here changes the tween's stored
			// colour.
			tweenColor.from.a=0.5f;
			tweenColor.to.a=0f;
			// Resetting before enabling restarts the fade even if a previous one is still running.
			tweenColor.ResetToBeginning();
			tweenColor.enabled=true;
		}
		else
		{	
			tweenColor.from=Color.red;
			tweenColor.to=Color.red;
			tweenColor.from.a=0.5f;
			tweenColor.to.a=0f;
			tweenColor.ResetToBeginning();
			tweenColor.enabled=true;
		}
		
	}
	//===================================================================
	//끝나는 이펙트 표시 
	public void DiaEndEff(long price)
	{
		if(!PlusWaterEff.activeSelf)
		{
			PlusWaterEff.SetActive(true);	
		}
	
		
		// Only one reward popup is visible at a time, so the ruby popup is hidden here.
		if(PlusRubyEff.activeSelf)
		{
			PlusRubyEff.SetActive(false);	
		}
		
		//다이아 획득 Tween설정하기
		PlusWaterEff.GetComponent<TweenPosition>().ResetToBeginning();
		PlusWaterEff.GetComponent<TweenPosition>().enabled=true;
		
		
		// The search includes PlusWaterEff itself and inactive children, so every TweenColor under
		// the popup restarts together.
		Transform[] transChildList=PlusWaterEff.GetComponentsInChildren<Transform>(true);
		for(int i=0;i<transChildList.Length;i++)
		{
			if((transChildList[i].GetComponent<TweenColor>()))
			{
				transChildList[i].GetComponent<TweenColor>().ResetToBeginning();
				transChildList[i].GetComponent<TweenColor>().enabled=true;
				
			}	
		}
		
		// The "n0" format adds group separators and drops decimals, so 12345 shows as "+12,345"
		// under an English culture.
		PlusWaterEff_LabelEff.text="+"+price.ToString("n0");
		ActiveEndEff(false);
	
		if(GameManager.Instance.gameInfo.soundEffFlag==true)
		{
			// Requires an AudioSource on this same object.
			gameObject.GetComponent<AudioSource>().Play();	
		}			
	}
	/// <summary>
	/// Ruby counterpart of DiaEndEff: it swaps which popup is shown and uses the red end flash.
	/// </summary>
	public void RubyEndEff(long price)
	{
		if(!PlusRubyEff.activeSelf)
		{
			PlusRubyEff.SetActive(true);	
		}
		
		if(PlusWaterEff.activeSelf)
		{
			PlusWaterEff.SetActive(false);	
		}
		
		PlusRubyEff.GetComponent<TweenPosition>().ResetToBeginning();
		PlusRubyEff.GetComponent<TweenPosition>().enabled=true;
		
		
		Transform[] transChildList=PlusRubyEff.GetComponentsInChildren<Transform>(true);
		for(int i=0;i<transChildList.Length;i++)
		{
			if((transChildList[i].GetComponent<TweenColor>()))
			{
				transChildList[i].GetComponent<TweenColor>().ResetToBeginning();
				transChildList[i].GetComponent<TweenColor>().enabled=true;
				
			}	
		}
		
		PlusRubyEff_LabelEff.text="+"+price.ToString("n0");
		ActiveEndEff(true);
		
		if(GameManager.Instance.gameInfo.soundEffFlag==true)
		{
			gameObject.GetComponent<AudioSource>().Play();	
		}		
	}
	//===================================================================
	//끝나는 이펙트 표시 
	public void ActiveEndEff(bool flag)
	{
		if(!EndEff.activeSelf)
		{
			EndEff.SetActive(true);	
		}
		
		TweenColor tweenColor=EndEff.GetComponent<TweenColor>();
		if(flag==false)
		{
			tweenColor.from=Color.cyan;
			tweenColor.to=Color.cyan;
			tweenColor.from.a=0.5f;
			tweenColor.to.a=0f;
			tweenColor.ResetToBeginning();
			tweenColor.enabled=true;
		}
		else
		{	
			tweenColor.from=Color.red;
			tweenColor.to=Color.red;
			tweenColor.from.a=0.5f;
			tweenColor.to.a=0f;
			tweenColor.ResetToBeginning();
			tweenColor.enabled=true;
		}

	}
	//===================================================================
}
