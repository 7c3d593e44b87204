/*
 * Swaps the two target objects' textures to the message for whichever named object the pointer is
 * over. It plays audio while the player is over this object.
 */
using UnityEngine;

[System.Serializable]
public class Strong : MonoBehaviour
{
	public Texture2D[] messages;

	public GameObject[] targets;

	public virtual void LateUpdate()
	{
		if (!Manager.turning)
		{
			// Over this object itself or any unnamed object, both targets return to messages[0].
			if (Manager.objOver == "Strong(Clone)")
			{
				targets[0].renderer.material.mainTexture = messages[0];
				targets[1].renderer.material.mainTexture = messages[0];
			}
			else if (Manager.objOver == "1family")
			{
				// Each named object changes only one target and the other keeps its last texture.
				// Moving straight from 1family to 4cannon leaves messages[1] and messages[4] up
				// together.
				targets[0].renderer.material.mainTexture = messages[1];
			}
			else if (Manager.objOver == "2canning")
			{
				targets[0].renderer.material.mainTexture = messages[2];
			}
			else if (Manager.objOver == "3doorway")
			{
				targets[1].renderer.material.mainTexture = messages[3];
			}
			else if (Manager.objOver == "4cannon")
			{
				targets[1].renderer.material.mainTexture = messages[4];
			}
			else if (Manager.objOver == "5guy")
			{
				targets[0].renderer.material.mainTexture = messages[5];
			}
			else if (Manager.objOver == "6walk")
			{
				targets[1].renderer.material.mainTexture = messages[6];
			}
			else
			{
				targets[0].renderer.material.mainTexture = messages[0];
				targets[1].renderer.material.mainTexture = messages[0];
			}
			if (Manager.objTag == "Player" && !audio.isPlaying)
			{
				audio.Play();
			}
		}
	}
}
