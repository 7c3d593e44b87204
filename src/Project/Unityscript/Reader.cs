/*
 * Makes this object's audio source ignore the global listener volume.
 */
using UnityEngine;

[System.Serializable]
public class Reader : MonoBehaviour
{
	public virtual void Start()
	{
		audio.ignoreListenerVolume = true;
	}
}
