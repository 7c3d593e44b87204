/*
 * Plays a movie texture and after waitTime seconds fades it out. It then unlocks Brain's first
 * panel, removes both skip objects and removes itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Movie : MonoBehaviour
{
  public MovieTexture movTexture;
  public GameObject skip;
  public GameObject skip2;
  public int waitTime = 300;

  public virtual IEnumerator Start ()
  {
    renderer.material.mainTexture = movTexture;
    movTexture.Play ();
	yield return new WaitForSeconds (waitTime);
	StartCoroutine(endVideo());
  }
  
  public virtual IEnumerator endVideo ()
  {
    // The alpha drops 0.01 per frame, so about 100 frames from fully opaque.
    while (renderer.material.color.a > 0) {
      Color fadeColor = renderer.material.color;
      fadeColor.a -= 0.01f;
      renderer.material.color = fadeColor;
      yield return null;
    }
    yield return new WaitForSeconds (1);
    Brain.curPanel = 1;
    Destroy(skip);
	Destroy(skip2);
	Destroy(this);
  }
}
