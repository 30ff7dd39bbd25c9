/*
 * Drives a car part upgrade screen for four parts: biansu, chilun, luntai and yinqing.
 * findTransform finds named child objects, attaches ClickButton handlers to the clickable ones and
 * selects yinqing by default. Tapping a part runs its Click method, which restyles all four rows
 * and sets at most one of the is* flags. Proceed then spends PlayData.myMoney on the part that
 * flag marks, saves the new level and calls UpdateMessage to redraw levels and prices. Prices come
 * from a per-car text asset indexed by the current level, and a part whose level text equals
 * MaxLevel is drawn as maxed and can no longer be bought. Leaving always instantiates GarageUI and
 * destroys this object, while the coin and money buttons open store screens on top of it.
 */
using System;
using UnityEngine;

public class CarUpgradeUI : BaseUILogic
{
	#region 变量
	
	/// <summary>
	/// Child object names matched after ToLower in findTransform; each part has a ground 1 texture,
	/// a ground 2 texture, a face icon, a level text, a price text and a price backing texture.
	/// </summary>
	private const string BIANSU1_GROUND = "biansuground1";
	
	private const string BIANSU2_GROUND = "biansuground2";
	
	private const string BIANSUFACE = "biansuface";
	
	private const string BIANSUTIME = "biansutime";
	
	private const string BIANSUCOIN = "biansucoin";
	
	private const string BIANSUCOINBACK = "biansucoinback";
	
	private const string CHILUN1_GROUND = "chilunground1";
	
	private const string CHILUN2_GROUND = "chilunground2";
	
	private const string CHILUNFACE = "chilunface";
	
	private const string CHILUNTIME = "chiluntime";
	
	private const string CHILUNCOIN = "chiluncoin";
	
	private const string CHILUNCOINBACK = "chiluncoinback";
		
	private const string LUNTAI1_GROUND = "luntaiground1";
	
	private const string LUNTAI2_GROUND = "luntaiground2";
	
	private const string LUNTAIFACE = "luntaiface";
	
	private const string LUNTAITIME = "luntaitime";
	
	private const string LUNTAICOIN = "luntaicoin";
	
	private const string LUNTAICOINBACK = "luntaicoinback";
	
	private const string YINQING1_GROUND = "yinqingground1";
	
	private const string YINQING2_GROUND = "yinqingground2";
	
	private const string YINQINGFACE = "yinqingface";
	
	private const string YINQINGTIME = "yinqingtime";
	
	private const string YINQINGCOIN = "yinqingcoin";
	
	private const string YINQINGCOINBACK = "yinqingcoinback";
	
	/// <summary>
	/// Names of the controls that are not parts: store buttons, the finish and proceed pieces, the
	/// coin and money readouts and the return button.
	/// </summary>
	private const string COIN_GROUND = "coinkuang";
	
	private const string FINISH = "finish";
	
	private const string FINISH_GROUND = "finishground";
	
	private const string GREAT_GROUND = "greatground";
	
	private const string MONEY_GROUND = "moneykuang";
	
	private const string PROCEED_GROUND = "proceedground";
	
	private const string PROCEED = "proceed";
	
	private const string COIN = "coindisplay";
	
	private const string MONEY = "moneydisplay";
		
	private const string RETURN = "return";
	
	/// <summary>
	/// Set by findTransform to the object that ran it; no code in this class clears it when the
	/// object is destroyed.
	/// </summary>
	public static CarUpgradeUI instance;
		
	/// <summary>
	/// Assigned in findTransform by adding a ClickButton to the matching child, so any value set in
	/// the inspector is overwritten.
	/// </summary>
	public ClickButton biansuButton;
	
	public ClickButton chilunButton;
	
	public ClickButton luntaiButton;
	
	public ClickButton yinqingButton;
	
	public ClickButton coinButton;
	
	public ClickButton finishButton;
	
	public ClickButton greatButton;
	
	public ClickButton moneyButton;
	
	public ClickButton proceedButton;
	
	public ClickButton returnButton;
	
	/// <summary>
	/// Selection backgrounds per part: the 1 texture is enabled while the part is not selected and
	/// the 2 texture while it is; for a maxed part both are enabled and the 1 texture shows the max
	/// image.
	/// </summary>
	private GUITexture biansu1;
	
	private GUITexture biansu2;
	
	private GUITexture chilun1;
	
	private GUITexture chilun2;

	private GUITexture luntai1;
	
	private GUITexture luntai2;
	
	private GUITexture yinqing1;
	
	private GUITexture yinqing2;
	
	/// <summary>
	/// Price backing, price text, icon and level text per part; the *Coin texts are both display
	/// and purchase data, because Proceed parses its price from them.
	/// </summary>
	private GUITexture BianSuCoinBack;
	
	private GUITexture ChiLunCoinBack;
	
	private GUITexture LunTaiCoinBack;
	
	private GUITexture YinQingCoinBack;
	
	private GUIText BianSuCoin;
	
	private GUIText ChiLunCoin;
	
	private GUIText LunTaiCoin;
	
	private GUIText YinQingCoin;
	
	private GUITexture BianSuFace;
	
	private GUITexture ChiLunFace;
	
	private GUITexture LunTaiFace;
	
	private GUITexture YinQingFace;
	
	private GUIText BianSuTime;
	
	private GUIText ChiLunTime;
	
	private GUIText LunTaiTime;
	
	private GUIText YinQingTime;
	
	/// <summary>
	/// Show PlayData.myCoin and PlayData.myMoney; filled in findTransform and refreshed whenever
	/// Update sees PlayData.UpdateData.
	/// </summary>
	private GUIText Coin;
	
	private GUIText Money;

	private Transform Finish;
	
	private Transform Proceed;
	
	/// <summary>
	/// When true, commonTouchButton rejects every press and Update ignores Escape; findTransform
	/// sets it true only when PlayData.isFirstBuy is 0, and no code in this class sets it back to
	/// false.
	/// </summary>
	public bool canTouch;
	
	/// <summary>
	/// Marks the part Proceed will buy. Each Click method clears the other three flags before
	/// setting its own, and UpdateMessage clears the flag of a maxed part, so at most one flag is
	/// true at a time.
	/// </summary>
	private bool isYinQing;
	
	private bool isChiLun;
	
	private bool isBianSu;
	
	private bool isLunTai;
	
	/// <summary>
	/// Kept as a string because it is compared with the level texts, not the integer levels; read
	/// once in findTransform, so it belongs to the car selected at that moment.
	/// </summary>
	private string MaxLevel;
	
	#endregion
	
	/// <summary>
	/// init is inherited from BaseUILogic.
	/// </summary>
	void Start()
	{
		init();
	}
	
	/// <summary>
	/// Builds the screen: activates the hierarchy, binds children by name, then applies the default
	/// yinqing selection, fills levels and prices, and applies the first-purchase gate.
	/// </summary>
	public override void findTransform ()
	{
		instance = this;
		MaxLevel = PlayData.myCarData[PlayData.CarNumber].MaxLevel.ToString();
		// Runs before the search because GetComponentsInChildren without arguments skips inactive
		// objects, so inactive children would otherwise be missed.
		gameObject.SetActiveRecursively(true);
		SenceShowCamera.instance.inXuanGuan = true;		
		// Names are lowercased, so matching ignores case. The root itself is in the results, and
		// every object is tested against every name. A second object with the same name would get
		// another ClickButton and replace the stored field.
		foreach( Transform tran in GetComponentsInChildren<Transform>() )
		{
			if( tran.name.ToLower().Equals( BIANSU1_GROUND ) )
			{
				// sign tells the shared handlers which control fired, and commonButtonSet wires
				// this screen's delegates and press animation onto the new ClickButton.
				biansuButton = tran.gameObject.AddComponent<ClickButton>();
				biansuButton.sign = UiNumber.CARUPGRADE_BIANSU;
				commonButtonSet( biansuButton );
				biansu1 = tran.gameObject.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( BIANSU2_GROUND ) )
			{
				biansu2 = tran.gameObject.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( CHILUN1_GROUND ) )
			{
				chilunButton = tran.gameObject.AddComponent<ClickButton>();
				chilunButton.sign = UiNumber.CARUPGRADE_CHILUN;
				commonButtonSet( chilunButton );
				chilun1 = tran.gameObject.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( CHILUN2_GROUND ) )
			{
				chilun2 = tran.gameObject.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( LUNTAI1_GROUND ) )
			{
				luntaiButton = tran.gameObject.AddComponent<ClickButton>();
				luntaiButton.sign = UiNumber.CARUPGRADE_LUNTAI;
				commonButtonSet( luntaiButton );
				luntai1 = tran.gameObject.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( LUNTAI2_GROUND ) )
			{
				luntai2 = tran.gameObject.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( YINQING1_GROUND ) )
			{
				yinqingButton = tran.gameObject.AddComponent<ClickButton>();
				yinqingButton.sign = UiNumber.CARUPGRADE_YINQING;
				commonButtonSet( yinqingButton );
				yinqing1 = tran.gameObject.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( YINQING2_GROUND ) )
			{
				yinqing2 = tran.gameObject.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( COIN_GROUND ) )
			{
				coinButton = tran.gameObject.AddComponent<ClickButton>();
				coinButton.sign = UiNumber.CARUPGRADE_COIN;
				commonButtonSet( coinButton );
			}
			
			if( tran.name.ToLower().Equals( FINISH ) )
			{
				Finish = tran;
				// Deactivating here does not change the loop, because the array of transforms was
				// built before iteration began.
				Finish.gameObject.SetActiveRecursively( false );
			}
			
			if( tran.name.ToLower().Equals( FINISH_GROUND ) )
			{
				finishButton = tran.gameObject.AddComponent<ClickButton>();
				finishButton.sign = UiNumber.CARUPGRADE_FINISH;
				commonButtonSet( finishButton );
			}
			
			if( tran.name.ToLower().Equals( GREAT_GROUND ) )
			{
				greatButton = tran.gameObject.AddComponent<ClickButton>();
				greatButton.sign = UiNumber.CARUPGRADE_GREAT;
				commonButtonSet( greatButton );
			}
			
			if( tran.name.ToLower().Equals( MONEY_GROUND ) )
			{
				moneyButton = tran.gameObject.AddComponent<ClickButton>();
				moneyButton.sign = UiNumber.CARUPGRADE_MONEY;
				commonButtonSet( moneyButton );
			}
			
			if( tran.name.ToLower().Equals( PROCEED ) )
			{
				Proceed = tran;
			}
			
			if( tran.name.ToLower().Equals( PROCEED_GROUND ) )
			{
				proceedButton = tran.gameObject.AddComponent<ClickButton>();
				proceedButton.sign = UiNumber.CARUPGRADE_PROCEED;
				commonButtonSet( proceedButton );
			}
			
			if( tran.name.ToLower().Equals( RETURN ) )
			{
				returnButton = tran.gameObject.AddComponent<ClickButton>();
				returnButton.sign = UiNumber.CARUPGRADE_RETURN;
				commonButtonSet( returnButton );
			}
			
			if( tran.name.ToLower().Equals( BIANSUFACE ) )
			{
				BianSuFace = tran.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( BIANSUTIME ) )
			{
				BianSuTime = tran.GetComponent<GUIText>();
			}
			
			if( tran.name.ToLower().Equals( BIANSUCOINBACK ) )
			{
				BianSuCoinBack = tran.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( BIANSUCOIN ) )
			{
				BianSuCoin = tran.GetComponent<GUIText>();
			}
			
			if( tran.name.ToLower().Equals( CHILUNFACE ) )
			{
				ChiLunFace = tran.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( CHILUNTIME ) )
			{
				ChiLunTime = tran.GetComponent<GUIText>();
			}
			
			if( tran.name.ToLower().Equals( CHILUNCOINBACK ) )
			{
				ChiLunCoinBack = tran.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( CHILUNCOIN ) )
			{
				ChiLunCoin = tran.GetComponent<GUIText>();
			}
			
			if( tran.name.ToLower().Equals( LUNTAIFACE ) )
			{
				LunTaiFace = tran.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( LUNTAITIME ) )
			{
				LunTaiTime = tran.GetComponent<GUIText>();
			}
			
			if( tran.name.ToLower().Equals( LUNTAICOINBACK ) )
			{
				LunTaiCoinBack = tran.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( LUNTAICOIN ) )
			{
				LunTaiCoin = tran.GetComponent<GUIText>();
			}
			
			if( tran.name.ToLower().Equals( YINQINGFACE ) )
			{
				YinQingFace = tran.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( YINQINGTIME ) )
			{
				YinQingTime = tran.GetComponent<GUIText>();
			}
			
			if( tran.name.ToLower().Equals( YINQINGCOINBACK ) )
			{
				YinQingCoinBack = tran.GetComponent<GUITexture>();
			}
			
			if( tran.name.ToLower().Equals( YINQINGCOIN ) )
			{
				YinQingCoin = tran.GetComponent<GUIText>();
			}
			
			if( tran.name.ToLower().Equals( COIN ) )
			{
				Coin = tran.GetComponent<GUIText>();
			}
			
			if( tran.name.ToLower().Equals( MONEY ) )
			{
				Money = tran.GetComponent<GUIText>();
			}
		}
		
		Platform.hideFreatureView();
		// The default selection matches YinQingClick: yinqing shows its selected ground while the
		// other three show their unselected ground. Each field used here must have been found
		// above, or this throws NullReferenceException.
		biansu1.enabled = true;
		biansu2.enabled = false;
		chilun1.enabled = true;
		chilun2.enabled = false;
		luntai1.enabled = true;
		luntai2.enabled = false;
		yinqing1.enabled = false;
		yinqing2.enabled = true;
		
		YinQingFace.texture = Resources.Load( "Texture/yinqing_icon2" ) as Texture;
		
		// Set before UpdateMessage so that, if yinqing is already at max level, UpdateMessage
		// clears it again and Proceed buys nothing.
		isYinQing = true;
		
		UpdateMessage();
		
		Coin.text = PlayData.myCoin.ToString();
		
		Money.text = PlayData.myMoney.ToString();
		
		// isFirstBuy 0 opens a TCStoreUI only if none exists yet and sets canTouch, which blocks
		// this screen's own presses and Escape. Any other value leaves canTouch false and stops
		// camera movement.
		if( PlayData.isFirstBuy == 0 )
		{
			canTouch = true;
			SenceShowCamera.instance.canMove = true;
			if( !TCStoreUI.instance )
			{
				GameObject go = Instantiate( UIshowCT.instance.TCStoreUI ) as GameObject;
			}
		}
		else
		{
			SenceShowCamera.instance.canMove = false;
		}
	}

	/// <summary>
	/// Registers this screen's click delegates on the button and sets up its cube button animation,
	/// both through BaseUILogic helpers.
	/// </summary>
	public void commonButtonSet( ClickButton clickButton )
	{
		commonClickButtonDelegateSet( clickButton );
		commonCubeButtonAnimationSet( clickButton );
	}
	
	/// <summary>
	/// Press handler. While canTouch is true it returns false and does nothing. Otherwise it plays
	/// the button sound, plus the press animation for the controls that are not parts, and returns
	/// true for any sign, including unknown ones.
	/// </summary>
	public override bool commonTouchButton( BaseButton obj )
	{
		if( canTouch )
		{
			return false;
		}
		
		switch( obj.sign )
		{
		case UiNumber.CARUPGRADE_BIANSU:
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			
			break;
		
		case UiNumber.CARUPGRADE_CHILUN:
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			
			break;
		
		case UiNumber.CARUPGRADE_LUNTAI:
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			
			break;
		
		case UiNumber.CARUPGRADE_YINQING:
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			
			break;
		
		case UiNumber.CARUPGRADE_COIN:
			
			// The IsPlaying check stops a repeated press from restarting an animation that is
			// already running.
			if( !obj.animation.IsPlaying( obj.pressAnimationStr ) )
			{
				obj.animation.Play( obj.pressAnimationStr );
			}
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			break;
		
		case UiNumber.CARUPGRADE_FINISH:
			
			if( !obj.animation.IsPlaying( obj.pressAnimationStr ) )
			{
				obj.animation.Play( obj.pressAnimationStr );
			}
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			break;
		
		case UiNumber.CARUPGRADE_GREAT:
			
			if( !obj.animation.IsPlaying( obj.pressAnimationStr ) )
			{
				obj.animation.Play( obj.pressAnimationStr );
			}
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			break;
		
		case UiNumber.CARUPGRADE_MONEY:
			
			if( !obj.animation.IsPlaying( obj.pressAnimationStr ) )
			{
				obj.animation.Play( obj.pressAnimationStr );
			}
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			break;
		
		case UiNumber.CARUPGRADE_PROCEED:
			
			if( !obj.animation.IsPlaying( obj.pressAnimationStr ) )
			{
				obj.animation.Play( obj.pressAnimationStr );
			}
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			break;
		
		case UiNumber.CARUPGRADE_RETURN:
			
			if( !obj.animation.IsPlaying( obj.pressAnimationStr ) )
			{
				obj.animation.Play( obj.pressAnimationStr );
			}
			
			Audio.instance.playSound( Audio.STATE_AUDIO_NAME.BUTTON_BGM );
			break;
		
		default :

			break;
		}
		
		return true;
	}
	
	/// <summary>
	/// Release counterpart of commonTouchButton: part buttons do nothing, and the others play their
	/// unpress animation unless it is already running. It does not check canTouch.
	/// </summary>
	public override void commonLeaveButton( BaseButton obj )
	{
		switch( obj.sign )
		{
		case UiNumber.CARUPGRADE_BIANSU:
		
			break;
		
		case UiNumber.CARUPGRADE_CHILUN:
		
			break;
		
		case UiNumber.CARUPGRADE_LUNTAI:
		
			break;
		
		case UiNumber.CARUPGRADE_YINQING:
		
			break;
		
		case UiNumber.CARUPGRADE_COIN:
		
			if( !obj.animation.IsPlaying( obj.unPressAnimationStr ) )
			{
				obj.animation.Play( obj.unPressAnimationStr );
			}
			
			break;
		
		case UiNumber.CARUPGRADE_FINISH:
		
			if( !obj.animation.IsPlaying( obj.unPressAnimationStr ) )
			{
				obj.animation.Play( obj.unPressAnimationStr );
			}
			
			break;
		
		case UiNumber.CARUPGRADE_GREAT:
		
			if( !obj.animation.IsPlaying( obj.unPressAnimationStr ) )
			{
				obj.animation.Play( obj.unPressAnimationStr );
			}
			
			break;
		
		case UiNumber.CARUPGRADE_MONEY:
		
			if( !obj.animation.IsPlaying( obj.unPressAnimationStr ) )
			{
				obj.animation.Play( obj.unPressAnimationStr );
			}
			
			break;
		
		case UiNumber.CARUPGRADE_PROCEED:
		
			if( !obj.animation.IsPlaying( obj.unPressAnimationStr ) )
			{
				obj.animation.Play( obj.unPressAnimationStr );
			}
			
			break;
		
		case UiNumber.CARUPGRADE_RETURN:
		
			if( !obj.animation.IsPlaying( obj.unPressAnimationStr ) )
			{
				obj.animation.Play( obj.unPressAnimationStr );
			}
			
			break;
		
		default :

			break;
		}
	}
	
	/// <summary>
	/// Tap handler, not gated by canTouch. Part taps restyle the rows and move CarMessageDisplay to
	/// that part, GREAT and RETURN go back to the garage, COIN and MONEY open store screens without
	/// closing this one, and FINISH does nothing.
	/// </summary>
	public override void commonTapButton( BaseButton obj )
	{
		switch( obj.sign )
		{
		case UiNumber.CARUPGRADE_BIANSU:
			
			BianSuClick();
			
			CarMessageDisplay.instance.ForwardBianSu();
			
			break;
		
		case UiNumber.CARUPGRADE_CHILUN:
			
			ChiLunClick();
			
			CarMessageDisplay.instance.ForwardChiLun();
			
			break;
		
		case UiNumber.CARUPGRADE_LUNTAI:
			
			LunTaiClick();
			
			CarMessageDisplay.instance.ForwardLunTai();
			
			break;
		
		case UiNumber.CARUPGRADE_YINQING:
			
			YinQingClick();
			
			CarMessageDisplay.instance.ForwardYinQing();
			
			break;
		
		case UiNumber.CARUPGRADE_COIN:
			
			GameObject coin = Instantiate( UIshowCT.instance.StoreCoinUI ) as GameObject;
			
			break;
		
		case UiNumber.CARUPGRADE_FINISH:
			
			break;
		
		case UiNumber.CARUPGRADE_GREAT:
			
			GameObject db = Instantiate( UIshowCT.instance.GarageUI ) as GameObject;
			
			// Unity applies Destroy at the end of the frame, so the rest of this call still runs
			// on a live object.
			Destroy( gameObject );
			
			break;
		
		case UiNumber.CARUPGRADE_MONEY:
			
			GameObject money = Instantiate( UIshowCT.instance.StoreMoneyUI ) as GameObject;
			
			break;
		
		case UiNumber.CARUPGRADE_PROCEED:
			
			// Only the flagged part is bought, at the price text last written by UpdateMessage and
			// parsed as a float; a non-numeric text makes float.Parse throw. Example: price 300
			// with myMoney 500 leaves 200, raises the level by one, saves both and sets UpdateData
			// so Update redraws the money. With myMoney 250 the money store opens instead and
			// nothing changes.
			if( isYinQing )
			{
				if( float.Parse( YinQingCoin.text ) <= PlayData.myMoney )
				{
					PlayData.myMoney -= float.Parse( YinQingCoin.text );
					PlayData.myCarData[PlayData.CarNumber].YinQingLevel++;
					
					PlayData.saveYinQingLevel();
					PlayData.saveMoney();
					Platform.carUpdateFlurrySend("Car" + PlayData.CarNumber.ToString());
					PlayData.UpdateData = true;
				}
				else
				{
					money = Instantiate( UIshowCT.instance.StoreMoneyUI ) as GameObject;
				}
			}
			
			if( isChiLun )
			{
				if( float.Parse( ChiLunCoin.text ) <= PlayData.myMoney )
				{
					PlayData.myMoney -= float.Parse( ChiLunCoin.text );
					PlayData.myCarData[PlayData.CarNumber].ChiLunLevel++;
					
					PlayData.saveChiLunLevel();
					PlayData.saveMoney();
					Platform.carUpdateFlurrySend("Car" + PlayData.CarNumber.ToString());
					PlayData.UpdateData = true;
				}
				else
				{
					money = Instantiate( UIshowCT.instance.StoreMoneyUI ) as GameObject;
				}
			}
			
			if( isBianSu )
			{
				if( float.Parse( BianSuCoin.text ) <= PlayData.myMoney )
				{
					PlayData.myMoney -= float.Parse( BianSuCoin.text );
					PlayData.myCarData[PlayData.CarNumber].BianSuLevel++;
					 
					PlayData.saveBianSuLevel();
					PlayData.saveMoney();
					Platform.carUpdateFlurrySend("Car" + PlayData.CarNumber.ToString());
					PlayData.UpdateData = true;
				}
				else
				{
					money = Instantiate( UIshowCT.instance.StoreMoneyUI ) as GameObject;
				}
			}
			
			// Same purchase as above, except that money is saved before the level is raised.
			if( isLunTai )
			{
				if( float.Parse( LunTaiCoin.text ) <= PlayData.myMoney )
				{
					PlayData.myMoney -= float.Parse( LunTaiCoin.text );
					PlayData.saveMoney();
					PlayData.myCarData[PlayData.CarNumber].LunTaiLevel++;
				
					PlayData.saveLunTaiLevel();
					Platform.carUpdateFlurrySend("Car" + PlayData.CarNumber.ToString());
					PlayData.UpdateData = true;
				}
				else
				{
					money = Instantiate( UIshowCT.instance.StoreMoneyUI ) as GameObject;
				}
			}
			
			// Runs whether or not a purchase happened: refreshes the car info panel, then redraws
			// levels and prices, which also applies the max look to a part that has just reached
			// MaxLevel.
			CarMessageDisplay.instance.UpdateCarMessage();
			
			UpdateMessage();
			
			break;
		
		case UiNumber.CARUPGRADE_RETURN:
			
			db = Instantiate( UIshowCT.instance.GarageUI ) as GameObject;
		
			Destroy( gameObject );
			
			break;
		
		default :

			break;
		}
	}
	
	/// <summary>
	/// Any drag on any control of this screen returns to the garage, whatever its sign and
	/// regardless of canTouch.
	/// </summary>
	public override void commonDragButton (BaseButton obj)
	{
		GameObject db = Instantiate( UIshowCT.instance.GarageUI ) as GameObject;
		
		Destroy( gameObject );
	}
	
	/// <summary>
	/// Consumes the shared PlayData.UpdateData flag by refreshing both readouts and clearing it, so
	/// any change that raises the flag shows here on the next Update.
	/// </summary>
	void Update()
	{
		if( PlayData.UpdateData )
		{
			Coin.text = PlayData.myCoin.ToString();
			
			Money.text = PlayData.myMoney.ToString();
			
			PlayData.UpdateData = false;
		}
		
		// The refresh above still runs while canTouch is true; only the Escape shortcut to the
		// garage is blocked.
		if( canTouch )
		{
			return;
		}
		
		// GetKeyUp is true only in the frame the key is released, so holding Escape does not
		// create several garages.
		if( Input.GetKeyUp( KeyCode.Escape ) )
		{
			GameObject db = Instantiate( UIshowCT.instance.GarageUI ) as GameObject;
			
			Destroy( gameObject );
		}
	}
	
	/// <summary>
	/// Writes the four level texts, gives the max look to each part whose text equals MaxLevel,
	/// then loads the car's price table and fills the price of each part still showing one.
	/// </summary>
	private void UpdateMessage()
	{
		YinQingTime.text = PlayData.myCarData[PlayData.CarNumber].YinQingLevel.ToString();
		
		ChiLunTime.text = PlayData.myCarData[PlayData.CarNumber].ChiLunLevel.ToString();
		
		BianSuTime.text = PlayData.myCarData[PlayData.CarNumber].BianSuLevel.ToString();
		
		LunTaiTime.text = PlayData.myCarData[PlayData.CarNumber].LunTaiLevel.ToString();
		
		// A string comparison: with MaxLevel "5", level 5 matches, so the part is drawn as maxed,
		// its price is hidden and its flag is cleared, and Proceed skips it. No code here
		// re-enables these elements, so the max look lasts for the life of this object.
		if( YinQingTime.text.Equals( MaxLevel ) )
		{
			yinqing1.enabled = true;
			yinqing1.texture = Resources.Load( "Texture/shengji_max" ) as Texture;
			yinqing2.enabled = true;
			YinQingFace.enabled = false;
			YinQingCoin.enabled = false;
			YinQingCoinBack.enabled = false;
			isYinQing = false;
		}
		
		if( ChiLunTime.text.Equals( MaxLevel ) )
		{
			chilun1.enabled = true;
			chilun1.texture = Resources.Load( "Texture/shengji_max" ) as Texture;
			chilun2.enabled = true;
			ChiLunFace.enabled = false;
			ChiLunCoin.enabled = false;
			ChiLunCoinBack.enabled = false;
			isChiLun = false;
		}
		
		if( BianSuTime.text.Equals( MaxLevel ) )
		{
			biansu1.enabled = true;
			biansu1.texture = Resources.Load( "Texture/shengji_max" ) as Texture;
			biansu2.enabled = true;
			BianSuFace.enabled = false;
			BianSuCoin.enabled = false;
			BianSuCoinBack.enabled = false;
			isBianSu = false;
		}
		
		if( LunTaiTime.text.Equals( MaxLevel ) )
		{
			luntai1.enabled = true;
			luntai1.texture = Resources.Load( "Texture/shengji_max" ) as Texture;
			luntai2.enabled = true;
			LunTaiFace.enabled = false;
			LunTaiCoin.enabled = false;
			LunTaiCoinBack.enabled = false;
			isLunTai = false;
		}
		
		// Price table per car, loaded from Resources at CarData/ followed by the car's real name
		// and "update". Rows are split by Data_Middle_Symbol and fields by Data_Little_Symbol;
		// field 0 of row level+1 is the price charged to go from level to level+1. Example:
		// YinQingLevel 2 reads row 3, field 0.
		TextAsset JiaGe = Resources.Load( "CarData/" + PlayData.CarRealName[PlayData.CarNumber] + "update" ) as TextAsset;
		
		string[] priceRows = JiaGe.text.Split( GlobalDefine.Data_Middle_Symbol );
		
		// The enabled check skips maxed parts, so no row MaxLevel+1 is read for them.
		if( YinQingCoin.enabled )
		{
			YinQingCoin.text = priceRows[PlayData.myCarData[PlayData.CarNumber].YinQingLevel + 1].Split( GlobalDefine.Data_Little_Symbol )[0];
		}
		
		if( ChiLunCoin.enabled )
		{
			ChiLunCoin.text = priceRows[PlayData.myCarData[PlayData.CarNumber].ChiLunLevel + 1].Split( GlobalDefine.Data_Little_Symbol )[0];
		}
		
		if( BianSuCoin.enabled )
		{
			BianSuCoin.text = priceRows[PlayData.myCarData[PlayData.CarNumber].BianSuLevel + 1].Split( GlobalDefine.Data_Little_Symbol )[0];
		}
		
		if( LunTaiCoin.enabled )
		{
			LunTaiCoin.text = priceRows[PlayData.myCarData[PlayData.CarNumber].LunTaiLevel + 1].Split( GlobalDefine.Data_Little_Symbol )[0];
		}
	}
	
	/// <summary>
	/// Selects biansu and deselects the other three. A row is restyled only while its part is below
	/// max, so a maxed row keeps its max look. isBianSu becomes true only for a part below max, so
	/// tapping a maxed part leaves nothing selected and Proceed does nothing.
	/// </summary>
	private void BianSuClick()
	{
		isYinQing = false;
		isChiLun = false;
		isLunTai = false;
		
		// Selected style: icon2, ground 2, the Bank Blue font material and the lingjiancoindi2
		// backing.
		if( !BianSuTime.text.Equals( MaxLevel ) )
		{
			BianSuFace.texture = Resources.Load( "Texture/biansu_icon2" ) as Texture;
			biansu1.enabled = false;
			biansu2.enabled = true;
			BianSuCoin.material = Resources.Load( "ZiTi/Bank Blue" ) as Material;
			BianSuCoinBack.texture = Resources.Load( "Texture/lingjiancoindi2" ) as Texture;
			
			isBianSu = true;
		}
		else
		{
			isBianSu = false;
		}
		
		// Unselected style for each other part: icon1, ground 1, the Font Material and the
		// lingjiancoindi1 backing.
		if( !ChiLunTime.text.Equals( MaxLevel ) )
		{
			ChiLunFace.texture = Resources.Load( "Texture/chilun_icon1" ) as Texture;
			chilun1.enabled = true;
			chilun2.enabled = false;
			ChiLunCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			ChiLunCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
		
		if( !LunTaiTime.text.Equals( MaxLevel ) )
		{
			LunTaiFace.texture = Resources.Load( "Texture/luntai_icon1" ) as Texture;
			luntai1.enabled = true;
			luntai2.enabled = false;
			LunTaiCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			LunTaiCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
		
		if( !YinQingTime.text.Equals( MaxLevel ) )
		{
			YinQingFace.texture = Resources.Load( "Texture/yinqing_icon1" ) as Texture;
			yinqing1.enabled = true;
			yinqing2.enabled = false;
			YinQingCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			YinQingCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
	}
	
	/// <summary>
	/// Same steps as BianSuClick, with chilun as the selected part.
	/// </summary>
	private void ChiLunClick()
	{
		isBianSu = false;
		isYinQing = false;
		isLunTai = false;
		
		if( !BianSuTime.text.Equals( MaxLevel ) )
		{
			BianSuFace.texture = Resources.Load( "Texture/biansu_icon1" ) as Texture;
			biansu1.enabled = true;
			biansu2.enabled = false;
			BianSuCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			BianSuCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
		
		if( !ChiLunTime.text.Equals( MaxLevel ) )
		{
			ChiLunFace.texture = Resources.Load( "Texture/chilun_icon2" ) as Texture;
			chilun1.enabled = false;
			chilun2.enabled = true;
			ChiLunCoin.material = Resources.Load( "ZiTi/Bank Blue" ) as Material;
			ChiLunCoinBack.texture = Resources.Load( "Texture/lingjiancoindi2" ) as Texture;
			
			isChiLun = true;
		}
		else
		{
			isChiLun = false;
		}
		
		if( !LunTaiTime.text.Equals( MaxLevel ) )
		{
			LunTaiFace.texture = Resources.Load( "Texture/luntai_icon1" ) as Texture;
			luntai1.enabled = true;
			luntai2.enabled = false;
			LunTaiCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			LunTaiCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
		
		if( !YinQingTime.text.Equals( MaxLevel ) )
		{
			YinQingFace.texture = Resources.Load( "Texture/yinqing_icon1" ) as Texture;
			yinqing1.enabled = true;
			yinqing2.enabled = false;
			YinQingCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			YinQingCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
	}
	
	/// <summary>
	/// Same steps as BianSuClick, with luntai as the selected part.
	/// </summary>
	private void LunTaiClick()
	{
		isBianSu = false;
		isYinQing = false;
		isChiLun = false;
		
		if( !BianSuTime.text.Equals( MaxLevel ) )
		{
			BianSuFace.texture = Resources.Load( "Texture/biansu_icon1" ) as Texture;
			biansu1.enabled = true;
			biansu2.enabled = false;
			BianSuCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			BianSuCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
		
		if( !ChiLunTime.text.Equals( MaxLevel ) )
		{
			ChiLunFace.texture = Resources.Load( "Texture/chilun_icon1" ) as Texture;
			chilun1.enabled = true;
			chilun2.enabled = false;
			ChiLunCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			ChiLunCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
		
		if( !LunTaiTime.text.Equals( MaxLevel ) )
		{
			LunTaiFace.texture = Resources.Load( "Texture/luntai_icon2" ) as Texture;
			luntai1.enabled = false;
			luntai2.enabled = true;
			LunTaiCoin.material = Resources.Load( "ZiTi/Bank Blue" ) as Material;
			LunTaiCoinBack.texture = Resources.Load( "Texture/lingjiancoindi2" ) as Texture;
			
			isLunTai = true;
		}
		else
		{
			isLunTai = false;
		}
		
		if( !YinQingTime.text.Equals( MaxLevel ) )
		{
			YinQingFace.texture = Resources.Load( "Texture/yinqing_icon1" ) as Texture;
			yinqing1.enabled = true;
			yinqing2.enabled = false;
			YinQingCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			YinQingCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
	}
	
	/// <summary>
	/// Same steps as BianSuClick, with yinqing as the selected part; findTransform applies this
	/// selection at start, but without changing fonts or backings.
	/// </summary>
	private void YinQingClick()
	{
		isBianSu = false;
		isChiLun = false;
		isLunTai = false;
		
		if( !BianSuTime.text.Equals( MaxLevel ) )
		{
			BianSuFace.texture = Resources.Load( "Texture/biansu_icon1" ) as Texture;
			biansu1.enabled = true;
			biansu2.enabled = false;
			BianSuCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			BianSuCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
		
		if( !ChiLunTime.text.Equals( MaxLevel ) )
		{
			ChiLunFace.texture = Resources.Load( "Texture/chilun_icon1" ) as Texture;
			chilun1.enabled = true;
			chilun2.enabled = false;
			ChiLunCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			ChiLunCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
		
		if( !LunTaiTime.text.Equals( MaxLevel ) )
		{
			LunTaiFace.texture = Resources.Load( "Texture/luntai_icon1" ) as Texture;
			luntai1.enabled = true;
			luntai2.enabled = false;
			LunTaiCoin.material = Resources.Load( "ZiTi/Font Material" ) as Material;
			LunTaiCoinBack.texture = Resources.Load( "Texture/lingjiancoindi1" ) as Texture;
		}
		
		if( !YinQingTime.text.Equals( MaxLevel ) )
		{
			YinQingFace.texture = Resources.Load( "Texture/yinqing_icon2" ) as Texture;
			yinqing1.enabled = false;
			yinqing2.enabled = true;
			YinQingCoin.material = Resources.Load( "ZiTi/Bank Blue" ) as Material;
			YinQingCoinBack.texture = Resources.Load( "Texture/lingjiancoindi2" ) as Texture;
			
			isYinQing = true;
		}
		else
		{
			isYinQing = false;
		}
	}
}
