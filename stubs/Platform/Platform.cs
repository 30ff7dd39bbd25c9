// Stands in for the phone's native layer: ads, analytics, billing, notifications, rating, more games, daily bonus.
using System;
using UnityEngine;

public static class ViewType
{
	public const int PAUSE_SmallView = 1;
}

public static class Platform
{
	// Billing answers unpaid unless a test switches this on.
	public static bool billingPaid = false;
	public static float lanuchWaitTime = 1f;
	static bool screenView;

	static void log(string call) { Debug.Log("Platform." + call); }

	public static void callBilling(int i)
	{
		log("callBilling " + i);
		if (billingPaid)
			GameObject.Find("BillManager").SendMessage("onPurcaseSuccess", BillManager.GOODS_ID[i]);
	}

	// True once per calendar day; taking it extends the run of consecutive days or starts a new one.
	public static bool isCanShowBonus()
	{
		DateTime today = DateTime.Now.Date;
		string last = PlayerPrefs.GetString("bonusDate", "");
		if (last == today.ToString("yyyy-MM-dd")) return false;
		int days = last == today.AddDays(-1).ToString("yyyy-MM-dd") ? PlayerPrefs.GetInt("bonusDays", 0) + 1 : 1;
		PlayerPrefs.SetInt("bonusDays", days);
		PlayerPrefs.SetString("bonusDate", today.ToString("yyyy-MM-dd"));
		return true;
	}

	public static int getDailyBounsDay() { return PlayerPrefs.GetInt("bonusDays", 0); }

	public static bool checkScreenViewIsShowing() { return screenView; }
	public static void firstScreenShowView() { log("firstScreenShowView"); screenView = true; }
	public static void overScreenShowView() { log("overScreenShowView"); screenView = true; }
	public static void closeScreenView() { log("closeScreenView"); screenView = false; }
	public static bool gameOverScreenShowSmallView() { log("gameOverScreenShowSmallView"); return false; }
	public static void showFreatureView(int type) { log("showFreatureView " + type); }
	public static void hideFreatureView() { log("hideFreatureView"); }

	public static void platFormInit() { log("platFormInit"); }
	public static void hideFakeLoading() { log("hideFakeLoading"); }
	public static void joySend() { log("joySend"); }
	public static void setNotification() { log("setNotification"); }
	public static void cancleNotification() { log("cancleNotification"); }
	public static void showMoreGame() { log("showMoreGame"); }
	public static void rate() { log("rate"); }

	public static void carUnlockFlurrySend() { log("carUnlockFlurrySend"); }
	public static void luckyPurchaseFlurrySend() { log("luckyPurchaseFlurrySend"); }
	public static void moreGameViewFlurrySend() { log("moreGameViewFlurrySend"); }
	public static void salePurchaseFlurrySend() { log("salePurchaseFlurrySend"); }
	public static void carBuyFlurrySend(string s) { log("carBuyFlurrySend " + s); }
	public static void carUpdateFlurrySend(string s) { log("carUpdateFlurrySend " + s); }
	public static void cashPurchaseFlurrySend(string s) { log("cashPurchaseFlurrySend " + s); }
	public static void coinPurchaseFlurrySend(string s) { log("coinPurchaseFlurrySend " + s); }
	public static void dailyBounsViewFlurrySend(string s) { log("dailyBounsViewFlurrySend " + s); }
	public static void firstLevelFlurrySend(string s) { log("firstLevelFlurrySend " + s); }
	public static void firstgoLevelFlurrySend(string s) { log("firstgoLevelFlurrySend " + s); }
	public static void levelPurchaseFlurrySend(string s) { log("levelPurchaseFlurrySend " + s); }
	public static void passLevelFlurrySend(string s) { log("passLevelFlurrySend " + s); }
	public static void resetLevelFlurrySend(string s) { log("resetLevelFlurrySend " + s); }
	public static void selectLevelFlurrySend(string s) { log("selectLevelFlurrySend " + s); }
}
