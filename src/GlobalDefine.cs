/*
 * Holds shared separator characters and device-wide settings: a UI scale factor computed once from
 * screen size against an 800 by 480 reference, and a device tier chosen from system memory and
 * screen width.
 */
using UnityEngine;

public class GlobalDefine
{
	
	//分割符号
	public static char Data_Little_Symbol = ',';     //表示1级分割
	public static char Data_Middle_Symbol = ';';     //表示2级分割
	public static char Data_Large_Symbol = '|';      //表示3级分割
    public static char[] Data_Line_Symbol = new char[]{'\r','\n'}; //换行符号
	
	
	//设备等级   0表示当前设备  1表示高级设备，2表示超级设备  -1表示差级设备
	public static int PhoneLevel = 0;
	
	//GUI的缩放比例和图片资源的缩放比例
	public static Vector2 screenScale = Vector2.zero;

    //Init当前的UI缩放比例
    public static void init()
    {
        // Later calls keep the first result; a 1600 by 960 screen gives a scale of (2, 2).
        if (screenScale != Vector2.zero)
        {
            return;
        }
        screenScale.x = Screen.width / 800f;
        screenScale.y = Screen.height / 480f;
    }

    public static void property()
    {
        // Tiers are tested top-down, so a device with 1000 MB and 900 pixels of width fails the
        // first test and gets 1.
        if (SystemInfo.systemMemorySize >= 1000 && Screen.width >= 1024)
        {
            PhoneLevel = 2;
        }
        else if (SystemInfo.systemMemorySize >= 1000 && Screen.width >= 845) 
        {
            PhoneLevel = 1;
        }
        else if (SystemInfo.systemMemorySize >= 512 && Screen.width >= 800)
        {
            PhoneLevel = 0;
        }
        else
        {
            // Only the lowest tier also sets ApplicationLevel.SENCE_BASE to 6.
            PhoneLevel = -1;
            ApplicationLevel.SENCE_BASE = 6;

        }
        
    }

}
