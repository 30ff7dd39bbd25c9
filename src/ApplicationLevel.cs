using UnityEngine;

public class ApplicationLevel : MonoBehaviour {
	
	//变量各个场景的主定义
	
	public const int PLAY_SENCE = 0;  //模型展示场景
	
	public const int LOADING_SENCE = 1;  //读条场景
	
	public const int DESERT_SENCE = 2;  //荒漠场景
	
	public const int JIDI_SENCE = 3;   //基地场景
	
	public const int BATTLE_SENCE = 4;  //战斗场景

	public const int GRASS_SENCE = 5;   //高尔夫场景
	
	/// <summary>
	/// Not a constant. It starts as DESERT_SENCE and can be changed at runtime.
	/// </summary>
	public static int SENCE_BASE = 2;  //定义为荒漠场景为基础场景
	

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
