/*
 * Clicking ends the movie early and stops its audio.
 */
using UnityEngine;

[System.Serializable]
public class Skip : MonoBehaviour
{
	void OnMouseDown(){
    movie.SendMessage("endVideo");
      movie.audio.loop = false;
      movie.audio.Stop();
  }
  
  public GameObject movie;
}
