/*
 * Plays a movie on this panel while the player is over it and hides it otherwise. It moves the
 * movie object along z rather than only deactivating it.
 */
using UnityEngine;

[System.Serializable]
public class Young : MonoBehaviour
{
	public MovieTexture background;

	public GameObject movie;

	public Texture2D movieBg;

	public Texture2D origBg;

	public Vector3 moviepos;

	public virtual void Start()
	{
		movie.active = false;
		movie.audio.volume = 0f;
		background.Stop();
		// The shown depth is one unit below the movie's starting z, and the hidden depth is ten
		// above the shown one. A start z of 0 gives -1 shown and 9 hidden.
		moviepos = movie.transform.localPosition;
		moviepos.z = moviepos.z - 1;
		origBg = (Texture2D)renderer.material.mainTexture;
	}

	public virtual void LateUpdate()
	{
		if (Manager.objTag == "Player" && !Manager.turning)
		{
			if (!background.isPlaying)
			{
				background.Play();
				movie.active = true;
				movie.audio.volume = 1f;
			}
			renderer.material.mainTexture = movieBg;
			Vector3 localPosition = movie.transform.localPosition;
			localPosition.z = moviepos.z;
			movie.transform.localPosition = localPosition;
		}
		else
		{
			Vector3 hiddenPosition = movie.transform.localPosition;
			hiddenPosition.z = moviepos.z + 10;
			movie.transform.localPosition = hiddenPosition;
			renderer.material.mainTexture = origBg;
		}
		if (Manager.turning)
		{
			movie.active = false;
		}
	}
}
