/*
 * Holds references to UI GameObjects, set from outside this class, and exposes them through a
 * static instance so other scripts can reach them without a lookup.
 */
using UnityEngine;

public class UIshowCT : MonoBehaviour {
	
	/// <summary>
	/// Null until Awake runs; if several copies exist, the last one to wake replaces the others.
	/// </summary>
	public static UIshowCT instance;
	
	public GameObject BattleUI;
	public GameObject CarUpgradeUI;
	public GameObject CreditsUI;
	public GameObject DailyRewardTwo;
	public GameObject DesertUI;
	public GameObject ExitUI;
	public GameObject GarageUI;
	public GameObject GrassUI;
	public GameObject LoadingUI;
	public GameObject LoseUI;
	public GameObject MapUI;
	public GameObject MapViewUI;
	public GameObject PauseUI;
	public GameObject PlayDisplayUI;
	public GameObject PlayUI;
	public GameObject PolarUI;
	public GameObject RateUI;
	public GameObject ResultUI;
	public GameObject RewardWindow;
	public GameObject SheZhiUI;
	public GameObject ShouYeUI;
	public GameObject StoreCoinUI;
	public GameObject StoreMoneyUI;
	public GameObject TCStoreUI;
	public GameObject TCUI;
	public GameObject UpGradeUI;
	public GameObject WheelUI;
	public GameObject ZhuTiUI;
	
	/// <summary>
	/// Set in Awake so the instance is ready before other scripts' Start methods use it.
	/// </summary>
	void Awake(){
		instance = this;
	}
}
