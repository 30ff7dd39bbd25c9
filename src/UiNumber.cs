/// <summary>
/// Shared button sign ids, which each screen sets on its buttons and matches in its switch.
/// </summary>
public class UiNumber {

	/// <summary>
	/// The values in this class are all distinct and run without gaps from 0 to 176, grouped by
	/// screen. Screens tell buttons apart only by this number, so a new id needs an unused value;
	/// the next free one is 177. Being const, they can serve as the case labels the screens switch
	/// on.
	/// </summary>
	public const int PLAY_GAME_UI_ACC = 0;
	public const int PLAY_GAME_UI_BACK = 1;
	public const int PLAY_GAME_UI_PITCHDOWN = 2;
	public const int PLAY_GAME_UI_PITCHUP = 3;
	public const int PLAY_GAME_UI_RESET = 4;
	public const int PLAY_GAME_UI_STOP = 5;
	public const int PLAY_GAME_UI_EXIT_GROUND = 6;
	public const int PLAY_GAME_UI_RESTART_GROUND = 7;
	public const int PLAY_GAME_UI_RESUME_GROUND = 8;
	public const int PLAY_GAME_UI_SHEZHI = 9;
	public const int PLAY_GAME_UI_RESULT_EXIT_GROUND = 10;
	public const int PLAY_GAME_UI_RESULT_RESTART_GROUND = 11;
	public const int PLAY_GAME_UI_RESULT_NEXT_GROUND = 12;
	public const int PLAY_GAME_UI_RESULT_GARAGES_GROUND = 13;
	
	public const int CARUPGRADE_BIANSU = 14;
	public const int CARUPGRADE_CHILUN = 15;
	public const int CARUPGRADE_LUNTAI = 16;
	public const int CARUPGRADE_YINQING = 17;
	public const int CARUPGRADE_COIN = 18;
	public const int CARUPGRADE_FINISH = 19;
	public const int CARUPGRADE_GREAT = 20;
	public const int CARUPGRADE_MONEY = 21;
	public const int CARUPGRADE_PROCEED = 22;
	
	public const int REWARDTWO_GARAGE = 23;
	public const int REWARDTWO_LATER = 24;
	
	public const int GARAGE_COIN = 25;
	public const int GARAGE_MONEY = 26;
	public const int GARAGE_OK = 27;
	public const int GARAGE_SELECTED = 28;
	public const int GARAGE_UPGRADE = 29;
	public const int GARAGE_XUANLIFT = 30;
	public const int GARAGE_XUANRIGHT = 31;
	
	public const int LOSE_SALE = 32;
	public const int LOSE_MONEY = 33;
	public const int LOSE_EXIT = 34;
	public const int LOSE_MAP = 35;
	public const int LOSE_GARAGE = 36;
	public const int LOSE_RESTART = 37;
	
	/// <summary>
	/// Small confirm screens take two consecutive ids each: map get/no is 38 and 39, rate yes/no is
	/// 40 and 41.
	/// </summary>
	public const int MAP_GET = 38;
	public const int MAP_NO = 39;
	
	public const int RATE_YES = 40;
	public const int RATE_NO = 41;
	
	public const int SHEZHI_CREDITS = 42;
	public const int SHEZHI_OK = 43;
	public const int SHEZHI_YSE = 44;
	public const int SHEZHI_MUSICADD = 45;
	public const int SHEZHI_MUSICSUB = 46;
	public const int SHEZHI_SOUNDADD = 47;
	public const int SHEZHI_SOUNDSUB = 48;
	
	public const int WHEEL_DONE = 49;
	public const int WHEEL_ZHIZHEN = 50;
	
	public const int SHOU_MORE = 51;
	public const int SHOU_REWARD = 52;
	public const int SHOU_SALE = 53;
	public const int SHOU_SHEZHI = 54;
	public const int SHOU_START = 55;
	
	/// <summary>
	/// The theme picks 58 to 61 run desert, battle, polar, grass, and the level blocks below and
	/// the GO ids 135 to 138 keep that same order.
	/// </summary>
	public const int ZHUTI_RETURN = 56;
	public const int ZHUTI_GARAGE = 57;
	public const int ZHUTI_DESERT = 58;
	public const int ZHUTI_BATTLE = 59;
	public const int ZHUTI_POLAR = 60;
	public const int ZHUTI_GRASS = 61;
	
	/// <summary>
	/// Each theme takes a block of 18 ids: RETURN, GARAGE, then levels 1 to 16, and the blocks sit
	/// 18 apart. Example: BATTLE_5 (86) is DESERT_5 (68) plus 18, and a level id is its theme's
	/// RETURN plus 1 plus the level number, so DESERT_1 is 62 + 1 + 1 = 64.
	/// </summary>
	public const int DESERT_RETURN = 62;
	public const int DESERT_GARAGE = 63;
	public const int DESERT_1 = 64;
	public const int DESERT_2 = 65;
	public const int DESERT_3 = 66;
	public const int DESERT_4 = 67;
	public const int DESERT_5 = 68;
	public const int DESERT_6 = 69;
	public const int DESERT_7 = 70;
	public const int DESERT_8 = 71;
	public const int DESERT_9 = 72;
	public const int DESERT_10 = 73;
	public const int DESERT_11 = 74;
	public const int DESERT_12 = 75;
	public const int DESERT_13 = 76;
	public const int DESERT_14 = 77;
	public const int DESERT_15 = 78;
	public const int DESERT_16 = 79;
	public const int BATTLE_RETURN = 80;
	public const int BATTLE_GARAGE = 81;
	public const int BATTLE_1 = 82;
	public const int BATTLE_2 = 83;
	public const int BATTLE_3 = 84;
	public const int BATTLE_4 = 85;
	public const int BATTLE_5 = 86;
	public const int BATTLE_6 = 87;
	public const int BATTLE_7 = 88;
	public const int BATTLE_8 = 89;
	public const int BATTLE_9 = 90;
	public const int BATTLE_10 = 91;
	public const int BATTLE_11 = 92;
	public const int BATTLE_12 = 93;
	public const int BATTLE_13 = 94;
	public const int BATTLE_14 = 95;
	public const int BATTLE_15 = 96;
	public const int BATTLE_16 = 97;
	public const int POLAR_RETURN = 98;
	public const int POLAR_GARAGE = 99;
	public const int POLAR_1 = 100;
	public const int POLAR_2 = 101;
	public const int POLAR_3 = 102;
	public const int POLAR_4 = 103;
	public const int POLAR_5 = 104;
	public const int POLAR_6 = 105;
	public const int POLAR_7 = 106;
	public const int POLAR_8 = 107;
	public const int POLAR_9 = 108;
	public const int POLAR_10 = 109;
	public const int POLAR_11 = 110;
	public const int POLAR_12 = 111;
	public const int POLAR_13 = 112;
	public const int POLAR_14 = 113;
	public const int POLAR_15 = 114;
	public const int POLAR_16 = 115;
	public const int GRASS_RETURN = 116;
	public const int GRASS_GARAGE = 117;
	public const int GRASS_1 = 118;
	public const int GRASS_2 = 119;
	public const int GRASS_3 = 120;
	public const int GRASS_4 = 121;
	public const int GRASS_5 = 122;
	public const int GRASS_6 = 123;
	public const int GRASS_7 = 124;
	public const int GRASS_8 = 125;
	public const int GRASS_9 = 126;
	public const int GRASS_10 = 127;
	public const int GRASS_11 = 128;
	public const int GRASS_12 = 129;
	public const int GRASS_13 = 130;
	public const int GRASS_14 = 131;
	public const int GRASS_15 = 132;
	public const int GRASS_16 = 133;
	
	public const int CREDITS_RETURN = 134;
	
	public const int DESERT_GO = 135;
	public const int BATTLE_GO = 136;
	public const int POLAR_GO = 137;
	public const int GRASS_GO = 138;
	
	/// <summary>
	/// Coin store has DONE at 139 and items 1 to 6 at 140 to 145, the same layout as the money
	/// store block.
	/// </summary>
	public const int STORECOIN_DONE = 139;
	public const int STORECOIN_1 = 140;
	public const int STORECOIN_2 = 141;
	public const int STORECOIN_3 = 142;
	public const int STORECOIN_4 = 143;
	public const int STORECOIN_5 = 144;
	public const int STORECOIN_6 = 145;
	
	/// <summary>
	/// StoreMoneyUI turns any sign above STOREMONEY_DONE into a billing index by subtracting
	/// STOREMONEY_1. Items 1 to 6 must therefore stay consecutive and directly above DONE: 147 to
	/// 152 map to 0 to 5.
	/// </summary>
	public const int STOREMONEY_DONE = 146;
	public const int STOREMONEY_1 = 147;
	public const int STOREMONEY_2 = 148;
	public const int STOREMONEY_3 = 149;
	public const int STOREMONEY_4 = 150;
	public const int STOREMONEY_5 = 151;
	public const int STOREMONEY_6 = 152;

    /// <summary>
    /// PLAY_GAME_UI_MAP sits right after STOREMONEY_6 but belongs to the play screen, not the
    /// store.
    /// </summary>
    public const int PLAY_GAME_UI_MAP = 153;

    public const int MAP_VIEW_RETURN = 154;

    /// <summary>
    /// Tutorial ids 155..165, matched in TCUI and TCStoreUI. TC_MAP (162) is above TC_MOVE (161), so
    /// neither switch is in numeric order.
    /// </summary>
    public const int TC_ACC = 155;
    /// <summary>
    /// In TCUI, TC_ACC, TC_BRAKE, TC_BACK and TC_MAP form the tap chain, while TC_YINDAO, TC_NITRO
    /// and TC_MOVE each close the tutorial in one tap.
    /// </summary>
    public const int TC_BRAKE = 156;
    public const int TC_FRONT = 157;
    public const int TC_BACK = 158;
    public const int TC_YINDAO = 159;
    public const int TC_NITRO = 160;
    public const int TC_MOVE = 161;
    public const int TC_MAP = 162;
    /// <summary>
    /// The three TCStoreUI steps, 163 to 165, are tapped in this numeric order.
    /// </summary>
    public const int TC_UPDIR = 163;
    public const int TC_STARTUP = 164;
    public const int TC_REWARD = 165;
    /// <summary>
    /// From here on, ids sit apart from their screen's earlier group; for example, GARAGE_RETURN
    /// (166) is far from GARAGE_OK (27).
    /// </summary>
    public const int GARAGE_RETURN = 166;
    public const int CARUPGRADE_RETURN = 167;
    public const int REWARD_OK = 168;
    public const int REWARD_AGAIN = 169;
    public const int EXIT_NO = 170;
    public const int EXIT_YES = 171;
    public const int EXIT_MORE = 172;

    /// <summary>
    /// A second no/yes/more set, 173 to 175, separate from 170 to 172.
    /// </summary>
    public const int EXIT_NO_NO = 173;
    public const int EXIT_NO_YES = 174;
    public const int EXIT_NO_MORE = 175;

	/// <summary>
	/// The highest id. GARAGE_CAR_UPGRADE (176) and GARAGE_UPGRADE (29) are different values, so
	/// any switch treats them as two different buttons.
	/// </summary>
	public const int GARAGE_CAR_UPGRADE = 176;
}
