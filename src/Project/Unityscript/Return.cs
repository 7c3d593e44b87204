/*
 * Survives scene loads and offers an asynchronous level load by build index.
 */
using UnityEngine;

[System.Serializable]
public class Return : MonoBehaviour
{
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void loadMyLevel(int levelToLoad)
	{
		Application.LoadLevelAsync(levelToLoad);
	}
}
