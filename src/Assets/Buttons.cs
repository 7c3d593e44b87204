/*
 * A mouse-driven GUITexture button. It stays blank until Manager.turning is false and shows its
 * label while hovered. In line mode, a click pads home.title with spaces up to the next boundary
 * (60, 130, 200 … 550), chosen by the first Break flag that is false. In reset mode, a click
 * clears the title and broadcasts Reset through me.
 */
using UnityEngine;

[System.Serializable]
public class Buttons : MonoBehaviour
{
	public GUIText text;
  public GameObject me;
  public bool line = false;
  public bool reset = false;
  Texture2D myTexture;
  public Texture2D clear;
  
  public int test = 0;
  
  void Start(){
    text.active = false;
    // The real texture is kept aside and the clear one shown; FixedUpdate puts the real one back.
    myTexture = (Texture2D)guiTexture.texture;
    guiTexture.texture = clear;
  }
  
  void FixedUpdate(){
      // Tagging me "Destroy" disables this component.
      if (me.tag == "Destroy")
            this.active = false;
      else
        if (!(Manager.turning))
            guiTexture.texture = myTexture;
  }
  
  void OnMouseUp(){
    if (line){
        if (home.title.Length > 0)
            test = (70 % home.title.Length)-1;
        // E.g. a 45-character title with Break1 false gets 15 spaces, reaching 60. A title already
        // past the target gets none, because the loop count is negative.
        if (!(home.Break1)){
            test = 60 - home.title.Length;
            for(int i = 0; i < test; i++)
                home.title = home.title + " ";
        }
        else if (!(home.Break2)){
            test = 130 - home.title.Length;
            for(int i = 0; i < test; i++)
                home.title = home.title + " ";
        }
        else if (!(home.Break3)){
            test = 200 - home.title.Length;
            for(int i = 0; i < test; i++)
                home.title = home.title + " ";
        }
        else if (!(home.Break4)){
            test = 270 - home.title.Length;
            for(int i = 0; i < test; i++)
                home.title = home.title + " ";
        }
        else if (!(home.Break5)){
            test = 340 - home.title.Length;
            for(int i = 0; i < test; i++)
                home.title = home.title + " ";
        }
        else if (!(home.Break6)){
            test = 410 - home.title.Length;
            for(int i = 0; i < test; i++)
                home.title = home.title + " ";
        }
        else if (!(home.Break7)){
            test = 480 - home.title.Length;
            for(int i = 0; i < test; i++)
                home.title = home.title + " ";
        }
        else if (!(home.Break8)){
            test = 550 - home.title.Length;
            for(int i = 0; i < test; i++)
                home.title = home.title + " ";
        }
    }
    // Runs after any line padding, so a button set for both ends with an empty title.
    if (reset){
        home.title = "";
        me.BroadcastMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }
  }
  
  void OnMouseOver(){
      text.active = true;
  }
  
  void OnMouseExit(){
      text.active = false;
  }
}
