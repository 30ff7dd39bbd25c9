/*
 * Scales one theme panel from the factor ZhuTiCT publishes: it picks the factor by the parent
 * object's name and applies it to both the parent's transform and this GUI texture's pixel inset.
 * ZhuTiCT.instance must be set before Update runs.
 */
using UnityEngine;

public class ZhuTiScale : MonoBehaviour {

	private Rect oldRect;
	private Vector3 oldPos;
	
	void Awake()
	{
		oldPos = transform.parent.localPosition;
		
		GlobalDefine.init();
		
		// The base inset size is scaled to the screen once, so each frame only the ZhuTiCT factor
		// is applied; the origin becomes (0, 0).
		oldRect = new Rect(0, 0, guiTexture.pixelInset.width * GlobalDefine.screenScale.x, guiTexture.pixelInset.height * GlobalDefine.screenScale.y);
	}
	
	void Update()
	{
		// The parent's name, ignoring case, picks one of four factors; any other name leaves the
		// panel unchanged.
		if (transform.parent.name.ToLower().Equals("desert"))
		{
			transform.parent.localScale = new Vector3(ZhuTiCT.instance.ScaleRate_1,ZhuTiCT.instance.ScaleRate_1, 1);
			guiTexture.pixelInset = new Rect(oldRect.x, oldRect.y,
											oldRect.width * ZhuTiCT.instance.ScaleRate_1, 
											oldRect.height * ZhuTiCT.instance.ScaleRate_1);
		}
		else if (transform.parent.name.ToLower().Equals("polar"))
		{
			transform.parent.localScale = new Vector3(ZhuTiCT.instance.ScaleRate_2,ZhuTiCT.instance.ScaleRate_2,1);
			guiTexture.pixelInset = new Rect(oldRect.x, oldRect.y,
											oldRect.width * ZhuTiCT.instance.ScaleRate_2, 
											oldRect.height * ZhuTiCT.instance.ScaleRate_2);
		}
		else if (transform.parent.name.ToLower().Equals("battle"))
		{
			transform.parent.localScale = new Vector3(ZhuTiCT.instance.ScaleRate_3,ZhuTiCT.instance.ScaleRate_3,1);
			guiTexture.pixelInset = new Rect(oldRect.x, oldRect.y,
											oldRect.width  * ZhuTiCT.instance.ScaleRate_3, 
											oldRect.height * ZhuTiCT.instance.ScaleRate_3);
		}
		else if (transform.parent.name.ToLower().Equals("grass"))
		{
			transform.parent.localScale = new Vector3(ZhuTiCT.instance.ScaleRate_4,ZhuTiCT.instance.ScaleRate_4,1);
			guiTexture.pixelInset = new Rect(oldRect.x, oldRect.y,
											oldRect.width * ZhuTiCT.instance.ScaleRate_4, 
											oldRect.height * ZhuTiCT.instance.ScaleRate_4);
		}
	}
}
