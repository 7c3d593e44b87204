/*
 * Draws a level-select menu with three buttons, a logo box that follows the last hovered button,
 * and sliding highlight bars, then loads the chosen level once it has streamed in. FixedUpdate
 * refreshes the three progress fields, which OnGUI and loadMyLevel read. A click starts
 * loadMyLevel, which activates the load object, and while that object is active OnGUI draws
 * nothing.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
	public GUISkin menuGUI;

	public float percentageLoaded;

	public float percentageLoaded2;

	public float percentageLoaded3;

	public bool Loaded1;

	public bool Loaded2;

	public bool Loaded3;

	/// <summary>
	/// Indexed by hover: element 0 shows while hover is 0, and elements 1 to 3 show with the
	/// matching level.
	/// </summary>
	public Texture2D[] projLogo;

	public int hover;

	public Texture2D bar;

	public float[] baroffset;

	public Texture2D[] loadbar;

	public int project2Load;

	public GameObject load;

	public virtual void Awake()
	{
		load.active = false;
	}

	public virtual void OnGUI()
	{
		if (!load.active)
		{
			GUI.skin = menuGUI;
			GUI.BeginGroup(new Rect(Screen.width / 2 - 225, 80, 256, 170));
			GUI.Box(new Rect(0, 0, 256, 135), projLogo[hover]);
			switch (hover)
			{
			case 0:
				GUI.Label(new Rect(0, 135, 256, 35), string.Empty);
				break;
			case 1:
				GUI.Box(new Rect(35, 140, 183, 35), loadbar[0]);
				// The group clips the full-width fill texture to the streamed fraction; 50 percent
				// leaves 91.5 pixels of fill visible.
				GUI.BeginGroup(new Rect(35, 140, 183 * (percentageLoaded / 100), 35));
				GUI.Box(new Rect(0, 0, 183, 35), loadbar[1]);
				GUI.EndGroup();
				break;
			case 2:
				GUI.Box(new Rect(35, 140, 183, 35), loadbar[0]);
				GUI.BeginGroup(new Rect(35, 140, 183 * (percentageLoaded2 / 100), 35));
				GUI.Box(new Rect(0, 0, 183, 35), loadbar[1]);
				GUI.EndGroup();
				break;
			case 3:
				GUI.Box(new Rect(35, 140, 183, 35), loadbar[0]);
				GUI.BeginGroup(new Rect(35, 140, 183 * (percentageLoaded3 / 100), 35));
				GUI.Box(new Rect(0, 0, 183, 35), loadbar[1]);
				GUI.EndGroup();
				break;
			}
			GUI.EndGroup();
			// Clears the skin's box background after the logo group, so the bars below draw only
			// their own image.
			GUI.skin.box.normal.background = null;
			if (GUI.Button(new Rect(Screen.width / 2 + 175, Screen.height / 2 - 20, 350, 40), "HighwayCoda"))
			{
				StartCoroutine(loadMyLevel(1));
				Application.ExternalCall("levelPage", 1);
			}
			if (GUI.Button(new Rect(Screen.width / 2 + 175, Screen.height / 2 + 75, 350, 40), "I Am Not Enough"))
			{
				StartCoroutine(loadMyLevel(2));
				Application.ExternalCall("levelPage", 2);
			}
			if (GUI.Button(new Rect(Screen.width / 2 + 175, Screen.height / 2 + 170, 350, 40), "Exquisite Corpse"))
			{
				StartCoroutine(loadMyLevel(3));
				Application.ExternalCall("levelPage", 3);
			}
			// Input.mousePosition counts y up from the bottom while GUI rects count down from the
			// top, so the hover rects are mirrored. The second button at GUI y h/2+75 to h/2+115
			// is tested at h/2-115 to h/2-75.
			if (new Rect(Screen.width / 2 + 175, Screen.height / 2 - 20, 350, 40).Contains(Input.mousePosition))
			{
				hover = 1;
				StartCoroutine(animateBar("on", 0, 115));
			}
			else
			{
				StartCoroutine(animateBar("off", 0, 115));
			}
			if (new Rect(Screen.width / 2 + 175, Screen.height / 2 - 115, 350, 40).Contains(Input.mousePosition))
			{
				hover = 2;
				StartCoroutine(animateBar("on", 1, 80));
			}
			else
			{
				StartCoroutine(animateBar("off", 1, 80));
			}
			if (new Rect(Screen.width / 2 + 175, Screen.height / 2 - 210, 350, 40).Contains(Input.mousePosition))
			{
				hover = 3;
				StartCoroutine(animateBar("on", 2, 85));
			}
			else
			{
				StartCoroutine(animateBar("off", 2, 85));
			}
			GUI.skin.box.padding = new RectOffset(0, 0, 0, 0);
			// A larger offset pulls the bar further left from the right edge into view.
			GUI.Box(new Rect(Screen.width - baroffset[0], 280, 311, 35), bar);
			GUI.Box(new Rect(Screen.width - baroffset[1], 375, 311, 35), bar);
			GUI.Box(new Rect(Screen.width - baroffset[2], 473, 311, 35), bar);
		}
	}

	public virtual IEnumerator animateBar(string state, int bar, int dist)
	{
		if (state == "on")
		{
			// Each frame adds 0.1, so sliding bar 0 from 0 to 115 takes about 1150 frames.
			while (baroffset[bar] < dist)
			{
				baroffset[bar] = baroffset[bar] + 0.1f;
				yield return null;
			}
			state = "off";
		}
		else if (state == "off")
		{
			StartCoroutine(aniback(bar));
		}
	}

	public virtual IEnumerator aniback(int bar)
	{
		while (baroffset[bar] > 0)
		{
			baroffset[bar] = baroffset[bar] - 0.1f;
			yield return null;
		}
	}

	public virtual IEnumerator loadMyLevel(int levelToLoad)
	{
		load.active = true;
		// Waits until the chosen level has fully streamed, then pauses two seconds before the
		// asynchronous load.
		switch (levelToLoad)
		{
		case 1:
			while (percentageLoaded < 100)
			{
				yield return null;
			}
			break;
		case 2:
			while (percentageLoaded2 < 100)
			{
				yield return null;
			}
			break;
		case 3:
			while (percentageLoaded3 < 100)
			{
				yield return null;
			}
			break;
		}
		yield return new WaitForSeconds(2);
		Application.LoadLevelAsync(levelToLoad);
	}

	public virtual void FixedUpdate()
	{
		// Stream progress runs from 0 to 1 and is scaled to 0 to 100 for the bar widths and the
		// load checks.
		percentageLoaded = Application.GetStreamProgressForLevel(1) * 100;
		percentageLoaded2 = Application.GetStreamProgressForLevel(2) * 100;
		percentageLoaded3 = Application.GetStreamProgressForLevel(3) * 100;
	}
}
