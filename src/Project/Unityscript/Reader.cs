using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Reader : MonoBehaviour
{
	public Reader()
	{
	}

	public virtual void Start()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).ignoreListenerVolume = true;
	}

	public virtual void Main()
	{
	}
}
