using UnityEngine;

[System.Serializable]
public class Return : MonoBehaviour
{
	public Return()
	{
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void loadMyLevel(int levelToLoad)
	{
		Application.LoadLevelAsync(levelToLoad);
	}

	public virtual void Main()
	{
	}
}
