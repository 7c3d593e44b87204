/*
 * Shows one sub-button per clicked button and highlights the panel while the player or mouse is
 * over it.
 */
using UnityEngine;

[System.Serializable]
public class Still : MonoBehaviour
{
	public Texture2D[] panelBg;

	public GameObject[] buttons;

	public virtual void Start()
	{
		buttons[1].active = false;
		buttons[2].active = false;
	}

	public virtual void LateUpdate()
	{
		if (!Manager.turning)
		{
			if (Input.GetMouseButtonUp(0))
			{
				// Every click hides all buttons, so a click on any other object leaves none
				// visible. 3Button brings back buttons[0], which Start leaves active.
				for (int i = 0; i < buttons.Length; i++)
				{
					buttons[i].active = false;
				}
				if (Manager.objOver == "1Button")
				{
					buttons[1].active = true;
				}
				else if (Manager.objOver == "2Button")
				{
					buttons[2].active = true;
				}
				else if (Manager.objOver == "3Button")
				{
					buttons[0].active = true;
				}
			}
			else if (Manager.objTag == "Player" || Manager.objTag == "Mouse")
			{
				if (!audio.isPlaying)
				{
					audio.Play();
				}
				renderer.material.mainTexture = panelBg[1];
			}
			else
			{
				renderer.material.mainTexture = panelBg[0];
			}
		}
	}
}
