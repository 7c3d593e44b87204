using UnityEngine;

[System.Serializable]
public class Reader : MonoBehaviour
{
	public Reader()
	{
	}

	public virtual void Start()
	{
		audio.ignoreListenerVolume = true;
	}

	public virtual void Main()
	{
	}
}
