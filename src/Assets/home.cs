/*
 * Keeps one title shared by all home objects: each frame's typed characters are appended, a
 * backspace removes the last one, OnGUI draws it in a single label, and eight flags turn true as
 * its length reaches each line end.
 */
using UnityEngine;

[System.Serializable]
public class home : MonoBehaviour
{
  // the title the user writes; line N of it ends at 60, 130, ... 550 characters
  public static string title = "";
  public static bool Break1 { get { return title.Length >= 60; } }
  public static bool Break2 { get { return title.Length >= 130; } }
  public static bool Break3 { get { return title.Length >= 200; } }
  public static bool Break4 { get { return title.Length >= 270; } }
  public static bool Break5 { get { return title.Length >= 340; } }
  public static bool Break6 { get { return title.Length >= 410; } }
  public static bool Break7 { get { return title.Length >= 480; } }
  public static bool Break8 { get { return title.Length >= 550; } }
  
  void Update(){
    foreach (char c in Input.inputString){
        // A backspace on an empty title is ignored.
        if (c == '\b'){
            if (title.Length > 0)
                title = title.Substring(0, title.Length - 1);
        }
        else
            title = title + c;
    }
  }
  
  void OnGUI(){
      GUI.Label(new Rect(100, 40, 760, 200), title);
  }
}
