using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Strong : MonoBehaviour
{
	public Texture2D[] messages;

	public GameObject[] targets;

	public Strong()
	{
	}

	public virtual void LateUpdate()
	{
		if (!Manager.turning)
		{
			if (Manager.objOver == "Strong(Clone)")
			{
				GameObject[] array = targets;
				Material material = array[0].renderer.material;
				material.mainTexture = messages[0];
				GameObject[] array2 = targets;
				Material material2 = array2[1].renderer.material;
				material2.mainTexture = messages[0];
			}
			else if (Manager.objOver == "1family")
			{
				GameObject[] array3 = targets;
				Material material3 = array3[0].renderer.material;
				material3.mainTexture = messages[1];
			}
			else if (Manager.objOver == "2canning")
			{
				GameObject[] array4 = targets;
				Material material4 = array4[0].renderer.material;
				material4.mainTexture = messages[2];
			}
			else if (Manager.objOver == "3doorway")
			{
				GameObject[] array5 = targets;
				Material material5 = array5[1].renderer.material;
				material5.mainTexture = messages[3];
			}
			else if (Manager.objOver == "4cannon")
			{
				GameObject[] array6 = targets;
				Material material6 = array6[1].renderer.material;
				material6.mainTexture = messages[4];
			}
			else if (Manager.objOver == "5guy")
			{
				GameObject[] array7 = targets;
				Material material7 = array7[0].renderer.material;
				material7.mainTexture = messages[5];
			}
			else if (Manager.objOver == "6walk")
			{
				GameObject[] array8 = targets;
				Material material8 = array8[1].renderer.material;
				material8.mainTexture = messages[6];
			}
			else
			{
				GameObject[] array9 = targets;
				Material material9 = array9[0].renderer.material;
				material9.mainTexture = messages[0];
				GameObject[] array10 = targets;
				Material material10 = array10[1].renderer.material;
				material10.mainTexture = messages[0];
			}
			if (Manager.objTag == "Player" && !audio.isPlaying)
			{
				audio.Play();
			}
		}
	}

	public virtual void Main()
	{
	}
}
