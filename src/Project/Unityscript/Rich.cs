/*
 * Highlights four caption objects while the pointer is over their trigger objects, and lets a
 * click pin a caption. Hover and click state come from Manager's static fields. Nothing happens
 * while Manager.turning is set, and a mouse-up frame only toggles pins.
 */
using UnityEngine;

[System.Serializable]
public class Rich : MonoBehaviour
{
	public Texture2D[] textImg;

	public GameObject[] textItem;

	/// <summary>
	/// Holds one flag per caption, toggled by clicks. A set flag keeps the caption's hover image
	/// when the pointer returns over the Rich clone.
	/// </summary>
	public bool[] itemOn;

	public virtual void Start()
	{
		textItem[0].renderer.material.mainTexture = textImg[0];
		textItem[1].renderer.material.mainTexture = textImg[0];
		textItem[2].renderer.material.mainTexture = textImg[0];
		textItem[3].renderer.material.mainTexture = textImg[0];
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
				// Hover images stay after the pointer leaves a trigger. They are cleared only
				// here, and only for unpinned captions.
				if (Manager.objOver == "Rich(Clone)")
				{
					for (int i = 0; i < textItem.Length; i++)
					{
						if (!itemOn[i])
						{
							textItem[i].renderer.material.mainTexture = textImg[0];
						}
					}
				}
				else if (Manager.objOver == "1loss")
				{
					textItem[0].renderer.material.mainTexture = textImg[1];
				}
				else if (Manager.objOver == "2death")
				{
					textItem[1].renderer.material.mainTexture = textImg[2];
				}
				else if (Manager.objOver == "3weight")
				{
					textItem[2].renderer.material.mainTexture = textImg[3];
				}
				else if (Manager.objOver == "4time")
				{
					textItem[3].renderer.material.mainTexture = textImg[4];
				}
				if (Manager.objTag == "Player" && !audio.isPlaying)
				{
					audio.Play();
				}
			}
		}
	}
}
