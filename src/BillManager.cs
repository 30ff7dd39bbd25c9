/*
 * Persistent in-app purchase handler. The first instance survives scene loads, and any later copy
 * destroys itself in Start. callBilling forwards a product index to Platform, and onPurcaseSuccess
 * maps the returned SKU back to GOODS_ID, crediting coins for the first six and cash for the last
 * six before reporting the purchase. Update recomputes PlayData.saleType every frame.
 */
using UnityEngine;

public class BillManager : MonoBehaviour
{

    //Google play,To be concise,use Remove Ads to replace freature
    public const int GOODS_COUNT = 6 * 2;
    /// <summary>
    /// Index i and index i + 6 share price tier i in GOODS_PRICE and GOODS_MONEY.
    /// </summary>
    public const int GOODS_COUNT_PRICE = 6;
    public static BillManager instance = null;
    public static int buyType = 0;
    public static string[] GOODS_ID ={"hint_10","hint_30","hint_70","hint_160","hint_450","hint_999",
	                                       "hint_100","hint_300","hint_700","hint_1600","hint_4500","hint_9990"};
    public static float[] GOODS_PRICE = { 1.99f, 4.99f, 9.99f, 19.99f, 49.99f, 99.99f };
    public static string[] GOODS_MONEY = { "199", "499", "999", "1999", "4999", "9999" };
    // Use this for initialization

    void Start()
    {

        if (BillManager.instance != null)
            Destroy(gameObject);
        else
        {
            instance = this;
            gameObject.name = GetType().ToString();
            DontDestroyOnLoad(this);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // If exactly one of cars 3 and 5 has CarLocked 1, saleType is 1 when it is car 3 and 0
        // otherwise. If both do, it is -1. Otherwise Ticks / 10000 gives milliseconds since
        // startSaleTime, which are divided by CountSaleTime hours in milliseconds, and mod 2
        // alternates 0 and 1. Example: CountSaleTime 12 with 30 hours elapsed gives 2, so 0.
        if (PlayData.myCarData[3].CarLocked + PlayData.myCarData[5].CarLocked == 1)
        {
            if (PlayData.myCarData[3].CarLocked == 1)
                PlayData.saleType = 1;
            else
                PlayData.saleType = 0;
        }
        else if (PlayData.myCarData[3].CarLocked + PlayData.myCarData[5].CarLocked == 2)
        {
            PlayData.saleType = -1;
        }
        else
            PlayData.saleType = (int)((System.DateTime.Now.Ticks / 10000 - PlayData.startSaleTime) / (PlayData.CountSaleTime * 60 * 60 * 1000)) % 2;

    }

    /// <summary>
    /// Calls the billing.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void callBilling(int id, int Type)
    {
        //检查一下道具id是否合法
        if (id < 0 || id >= GOODS_ID.Length)
        {
            Debug.LogError("callBilling error: wrong id");
            return;
        }
        // The index sent is id + (Type - 1) * 6, so Type 1 maps to SKUs 0 to 5 and Type 2 to 6 to
        // 11. For example, id 2 with Type 2 sends 8.
        buyType = Type;
        Platform.callBilling(id + (Type - 1) * 6);
    }

    /// <summary>
    /// Ons the purcase success.
    /// </summary>
    /// <param name="purchaseSku">Purchase sku.</param>
    public void onPurcaseSuccess(string purchaseSku)
    {
        // Every entry is compared. The level report after the loop runs whether or not the SKU
        // matched.
        for (int i = 0; i < GOODS_COUNT; i++)
        {
            if (purchaseSku.Equals(GOODS_ID[i]))
            {
                //添加count个虚拟货币
                if (i < 6)
                {
                    _doAddCoins(i);
                }
                else
                {
                    _doAddCash(i);

                }
            }
        }
            for (int idx = 3; idx >= 0; idx--)
            {
                if (PlayData.LevelLock[idx] > 1)
                {
                    // Scans from index 3 down and reports the first entry with LevelLock above 1.
                    // For example, idx 2 with LevelLock 5 sends "36".
                    Platform.levelPurchaseFlurrySend((idx * 16 + PlayData.LevelLock[idx] - 1).ToString());
                    break;
                }
            }

    }


    /// <summary>
    /// _dos the add coins.
    /// </summary>
    /// <param name="index">Goods index.</param>
    private void _doAddCoins(int index)
    {
        //上传google Analytics 的消费记录
        Platform.coinPurchaseFlurrySend(GOODS_MONEY[index]);

        // Any pack except the cheapest one also turns off ads.
        if (index > 0)
        {
            //移除AD,消息发给平台
            Platform.hideFreatureView();
            PlayData.saveAdFree();
        }

        int[] AddCoins = new int[6] { 5000, 13000, 30000, 65000, 170000, 350000 };

        //存储新的数据
        PlayData.UpdateData = true;
        PlayData.myCoin += AddCoins[index];
        PlayData.saveCoin();

        //判断是不是首次购买
        if (PlayData.FirstCash == 0)
        {
            PlayData.saveFirstCash();
        }

    }

    private void _doAddCash(int index)
    {

        // Shifts SKUs 6 to 11 into tiers 0 to 5 so the same tables apply. For example, "hint_700"
        // is i = 8, so tier 2, which adds 3000 cash.
        index -= 6;
        //上传google Analytics 的消费记录
        Platform.cashPurchaseFlurrySend(GOODS_MONEY[index]);

        if (index > 0)
        {
            //移除AD,消息发给平台
            Platform.hideFreatureView();
            PlayData.saveAdFree();
        }

        int[] AddCash = new int[6] { 500, 1300, 3000, 6500, 17000, 35000 };

        //存储新的数据
        PlayData.UpdateData = true;
        PlayData.myMoney += AddCash[index];
        PlayData.saveMoney();

        //判断是不是首次购买
        if (PlayData.FirstCash == 0)
        {
            PlayData.saveFirstCash();
        }



    }
}
