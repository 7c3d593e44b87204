/*
 * Switches the panel's background and visible buttons according to which object a click lands on.
 * It plays its audio on other frames while the player is over it.
 */
using UnityEngine;

[System.Serializable]
public class Smart : MonoBehaviour
{
	public Texture2D[] backgrounds;

	public GameObject[] buttons;

	public virtual void Start()
	{
		buttons[2].active = false;
		buttons[3].active = false;
	}

	public virtual void LateUpdate()
	{
		if (!Manager.turning)
		{
			if (Input.GetMouseButtonUp(0))
			{
				// Hides every button first, so each click leaves only the set chosen below. Any
				// other click returns to background 0 with buttons 0 and 1.
				for (int i = 0; i < buttons.Length; i++)
				{
					buttons[i].active = false;
				}
				if (Manager.objOver == "1aNetworked")
				{
					renderer.material.mainTexture = backgrounds[1];
					buttons[2].active = true;
				}
				else if (Manager.objOver == "1Reality")
				{
					renderer.material.mainTexture = backgrounds[2];
					buttons[3].active = true;
				}
				else
				{
					renderer.material.mainTexture = backgrounds[0];
					buttons[0].active = true;
					buttons[1].active = true;
				}
			}
			else if (Manager.objTag == "Player" && !audio.isPlaying)
			{
				audio.Play();
			}
		}
	}
}
