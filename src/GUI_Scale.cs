using UnityEngine;

public class GUI_Scale : MonoBehaviour {
    void Awake () 
    {
     	// Screen scale must be set up before it is read below.
     	GlobalDefine.init();
        // use Inset for adjusted screen size
        guiTexture.pixelInset=new Rect(0, //left
													0, // top
													guiTexture.pixelInset.width*GlobalDefine.screenScale.x, //default width
													guiTexture.pixelInset.height*GlobalDefine.screenScale.y); // default height
        
    }
}
