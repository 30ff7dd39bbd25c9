/*
 * Times the current run and shows it as minutes, seconds and hundredths. Update advances the clock
 * while CarData marks the run as started, not paused and not finished. A reset sets it back to
 * zero. When isFinished is raised, the final time is copied into CarData and the flag is cleared
 * so the copy happens once.
 */
using System;
using UnityEngine;

public class GamingDisplayUI : MonoBehaviour {
	const String TIME="time";
	private int spendTime;
	private float countTime;
	private string timeText=string.Empty;
	private GUIText mTime;
	public static GamingDisplayUI instance;
	// Use this for initialization
	void Awake () {

		foreach (Transform T in GetComponentInChildren<Transform>()) {
			if (T.name.ToLower().Equals(TIME)) {
				mTime =(T.gameObject.GetComponent<GUIText>());
			}
		}
		instance=this;
	}
	
	void Start () {
			mTime.text="00:00:00";
	}
	
	void Update () {
		if(CarData.isStart==true&&CarData.isPause==false&&CarData.FinishedGame==false){
		displayTime();
		}
		if(CarData.CarReset==true){
			countTime=0;
			mTime.text="00:00:00";
		}
	    if((CarData.isFinished==true)){
			// isFinished is cleared right after the copy, and isResultTime is raised, so the
			// result is handed over only once.
			CarData.AllTime=countTime;
			CarData.spendTime=timeText;
			CarData.isResultTime=true;
			CarData.isFinished=false;
		}
	}

	private void displayTime()
	{
		countTime+=Time.deltaTime;
		spendTime=(int) countTime;
        // For example, countTime 75.437 gives spendTime 75, min 1, sec 15 and msec 43, so the text
        // is "01:15:43". Below 10 minutes, the minutes get a leading zero.
        int min=spendTime/60,sec=spendTime%60;
		int msec=(int)((countTime-spendTime)*100);
		if(min<10)
		{
			if(sec<10)
			{
				if(msec<10)
				{
					timeText = "0"+ min + ":0" + sec+":0"+msec;
				}
				else
			   {
				   timeText= "0"+ min + ":0" + sec+":"+msec;				  
			   }
			}
			else
			{
				if(msec<10)
				{
					timeText= "0"+ min + ":" + sec+":0"+msec;
				}
				else
			   {
				   timeText = "0"+ min + ":" + sec+":"+msec;
			   }
			}
		}
		else
		{
			if(sec<10)
			{
				if(msec<10)
				{
					timeText = min + ":0" + sec+":0"+msec;
				}
				else
			   {
				   timeText = min + ":0" + sec+":"+msec;				  
			   }
			}
			else
			{
				if(msec<10)
				{
					timeText= min  + ":" + sec+":0"+msec;
				}
				else
			   {
				   timeText = min + ":" + sec+":"+msec;
			   }
			}
		}
		mTime.text=timeText;
		// The raw seconds are published every frame, not only on finish.
		CarData.AllTime=countTime;
	}
}
