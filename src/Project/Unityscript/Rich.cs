using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Rich : MonoBehaviour
{
	public Texture2D[] textImg;

	public GameObject[] textItem;

	public bool[] itemOn;

	public Rich()
	{
	}

	public virtual void Start()
	{
		GameObject[] array = textItem;
		Material material = array[0].renderer.material;
		material.mainTexture = textImg[0];
		GameObject[] array2 = textItem;
		Material material2 = array2[1].renderer.material;
		material2.mainTexture = textImg[0];
		GameObject[] array3 = textItem;
		Material material3 = array3[2].renderer.material;
		material3.mainTexture = textImg[0];
		GameObject[] array4 = textItem;
		Material material4 = array4[3].renderer.material;
		material4.mainTexture = textImg[0];
	}

	public virtual void Update()
	{
		if (!Manager.turning)
		{
			if (Input.GetMouseButtonUp(0))
			{
				if (Manager.objOver == "1loss")
				{
					itemOn[0] = !itemOn[0];
				}
				else if (Manager.objOver == "2death")
				{
					itemOn[1] = !itemOn[1];
				}
				else if (Manager.objOver == "3weight")
				{
					itemOn[2] = !itemOn[2];
				}
				else if (Manager.objOver == "4time")
				{
					itemOn[3] = !itemOn[3];
				}
			}
			else
			{
				if (Manager.objOver == "Rich(Clone)")
				{
					for (int i = 0; i < ((Array)textItem).Length; i++)
					{
						if (!itemOn[i])
						{
							GameObject[] array = textItem;
							Material material = array[i].renderer.material;
							material.mainTexture = textImg[0];
						}
					}
				}
				else if (Manager.objOver == "1loss")
				{
					GameObject[] array2 = textItem;
					Material material2 = array2[0].renderer.material;
					material2.mainTexture = textImg[1];
				}
				else if (Manager.objOver == "2death")
				{
					GameObject[] array3 = textItem;
					Material material3 = array3[1].renderer.material;
					material3.mainTexture = textImg[2];
				}
				else if (Manager.objOver == "3weight")
				{
					GameObject[] array4 = textItem;
					Material material4 = array4[2].renderer.material;
					material4.mainTexture = textImg[3];
				}
				else if (Manager.objOver == "4time")
				{
					GameObject[] array5 = textItem;
					Material material5 = array5[3].renderer.material;
					material5.mainTexture = textImg[4];
				}
				if (Manager.objTag == "Player" && !audio.isPlaying)
				{
					audio.Play();
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
