/*
 * Shows the badge icons the player has earned. Awake caches seven child transforms, found by
 * lowercase name. DisplayUI switches the whole panel on and then keeps only the badges whose
 * PlayData flag equals 1. CloseDisplay hides the panel again.
 */
using System;
using UnityEngine;

public class FirstCarUI : MonoBehaviour {
	const String LUCKYDOG="luckydog";
	const String LUCKYGOD="luckygod";
	const String APPRECIATION="appreciation";
	const String GRADUATION="graduation";
	const String CHALLENGER="challenger";
	const String WINTERFALL="winterfall";
	const String PEACE="peace";
	private Transform LuckyDog;
	private Transform LuckyGod;
	private Transform Appreciation;
	private Transform Graduation;
	private Transform Challenger;
	private Transform Winterfall;
	private Transform Peace;
	public static FirstCarUI instance;
	// Use this for initialization
	void Awake () {
		init ();
	}

	void Start () {
		
	}
	
	/// <summary>
	/// Runs in Awake, so the fields are filled before any Start. A badge whose child is absent
	/// stays null, and DisplayUI would then throw on it.
	/// </summary>
	private void init(){
		instance = this;
		foreach (Transform T in GetComponentsInChildren<Transform>()) {
			if (T.name.ToLower().Equals(LUCKYDOG)) {
				LuckyDog =T;
			}
			if (T.name.ToLower().Equals(LUCKYGOD)) {
				LuckyGod =T;
			}
			if (T.name.ToLower().Equals(APPRECIATION)) {
				Appreciation =T;
			}
			if (T.name.ToLower().Equals(GRADUATION)) {
				Graduation =T;
			}
			if (T.name.ToLower().Equals(CHALLENGER)) {
				Challenger =T;
			}
			if (T.name.ToLower().Equals(WINTERFALL)) {
				Winterfall =T;
			}
			if (T.name.ToLower().Equals(PEACE)) {
				Peace =T;
			}
		}
	}
	
	void Update () {
	
	}
	public void CloseDisplay(){
		gameObject.SetActiveRecursively (false);
	}
	public void DisplayUI(){
		// Activating the whole tree first turns every badge on. The checks below then switch off
		// each badge whose flag is anything other than 1, for example 0 or 2.
		gameObject.SetActiveRecursively (true);
		if(PlayData.appreciation==1)
		{
			Appreciation.gameObject.SetActiveRecursively(true);
		}
		else
		{
			Appreciation.gameObject.SetActiveRecursively(false);
		}
		if(PlayData.luckyDog==1)
		{
			LuckyDog.gameObject.SetActiveRecursively(true);
		}
		else
		{
			LuckyDog.gameObject.SetActiveRecursively(false);
		}
		if(PlayData.luckyGod==1)
		{
			LuckyGod.gameObject.SetActiveRecursively(true);
		}
		else
		{
			LuckyGod.gameObject.SetActiveRecursively(false);
		}
		if(PlayData.graduation==1)
		{
			Graduation.gameObject.SetActiveRecursively(true);
		}
		else
		{
			Graduation.gameObject.SetActiveRecursively(false);
		}
		if(PlayData.challenger==1)
		{
			Challenger.gameObject.SetActiveRecursively(true);
		}
		else
		{
			Challenger.gameObject.SetActiveRecursively(false);
		}
		if(PlayData.winterfall==1)
		{
			Winterfall.gameObject.SetActiveRecursively(true);
		}
		else
		{
			Winterfall.gameObject.SetActiveRecursively(false);
		}
		if(PlayData.peace==1)
		{
			Peace.gameObject.SetActiveRecursively(true);
		}
		else
		{
			Peace.gameObject.SetActiveRecursively(false);
		}
	}
}
