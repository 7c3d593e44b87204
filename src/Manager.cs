/*
 * Runs a word-list scene. OnGUI draws a column of word buttons from panelNames, a cursor that
 * follows the mouse, and an "enough" sentence whose subject depends on person. Pressing a word
 * stores it in cursorText and sets textGrab. Releasing over the sentence slot is handled in
 * LateUpdate, which maps the word to an index; newPanel then fades audio out, plays the matching
 * sentence, swaps in a panel prefab, turns toward the next target and fades audio back in. Edit
 * mode, toggled in Update through editBtn, blanks the list so addWord can refill it from a fixed
 * row of word buttons.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Manager : MonoBehaviour 
{
	public GUISkin MySkin;
	public Texture2D blackPix;
	
	// external Refrences
	[System.NonSerialized]
	public static int mouseState;
	private string cursorText;
	/// <summary>
	/// 99 means no word is grabbed; it matches no list row, so nothing is hidden in OnGUI.
	/// </summary>
	private int cursorIndex = 99;
	[System.NonSerialized]
	public static string curWord;
	private string enoughStatement;
	
	// Panel Related
	public string[] panelNames;
	public GameObject[] panelPrefabs;
	public Transform[] targets;
	private Transform target;
	[System.NonSerialized]
	public static string objOver = string.Empty;
	[System.NonSerialized]
	public static string objTag = string.Empty;
	[System.NonSerialized]
	public static int curIndex = 99;
	[System.NonSerialized]
	public static int curTarget = 0;
	[System.NonSerialized]
	public static int person = 1;
	[System.NonSerialized]
	public static bool turning = false;
	
	//Audio Related
	public AudioClip[] SFX;
	public GameObject reader;
	public AudioClip[] wordReading;
	public AudioClip[] iReading;
	public AudioClip[] youReading;
	public AudioClip[] theyReading;
	public AudioClip[] weReading;
	
	// buttons
	[System.NonSerialized]
	public static bool edit = false;
	public GUITexture editBtn;
	public GUITexture homeBtn;
	public Texture2D[] cursor;
	
	// Editing
	public Texture2D editBox;
	public GameObject EditListMouseOver;
	public GameObject[] textMouseovers;
	public bool textGrab;
	[System.NonSerialized]
	public static bool readingList = false;

	/// <summary>
	/// ReadList(true) plays SFX[1] and waits three seconds before it reads the words.
	/// </summary>
	public void Start ()
	{
		EditListMouseOver.active = false;
		// keep this source audible while the listener volume fades
		audio.ignoreListenerVolume = true;
		// Read the list to the user
		StartCoroutine(ReadList(true));
	}

	public void OnGUI ()
	{
		// set skin for GUI
		GUI.skin = MySkin;
		
		// GUI coordinates start at the top of the screen and Input coordinates at the bottom, so
		// Screen.height minus the mouse y flips the label to sit under the pointer.
		GUI.Label(new Rect( Input.mousePosition.x - 63, Screen.height - Input.mousePosition.y  - 10 ,86,26), cursorText);


		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		GUI.Label(new Rect( 120, 134, 86, 26), curWord);
		
		//List
		GUI.BeginGroup(new Rect(120,160,85,350));
		for(int i=0; i < panelNames.Length; i++){
			
			string name = panelNames[i];			
			int yshift = 0;
			// Rows after the seventh move down one extra row. For example, i = 7 is drawn at y =
			// 7*26 + 26 = 208 instead of 182, which leaves a gap.
			if(i > 6)yshift = 26;
			
			// The grabbed word and the word already chosen are drawn blank, so the text looks
			// lifted out of the list.
			if(cursorIndex == i || curIndex == i) name = string.Empty;
			//Hide cleared text
			
			
			if(GUI.RepeatButton(new Rect(0,(i * 26) + yshift,85,26), name))
			{
				// RepeatButton returns true on every frame the button is held, so these fields are
				// set again on each frame of the press.
				cursorText = panelNames[ i ];
				cursorIndex = i;
				textGrab = true;
			}
		}
		
		GUI.EndGroup();
		
		// Enough.
		GUI.skin.label.alignment = TextAnchor.UpperRight;
		GUI.Label(new Rect( 0, 134, 105, 26), enoughStatement);
		GUI.Label(new Rect( 20, 134, 100, 26), "[");
		GUI.Label(new Rect( 20, 134, 195, 26), "]");
		
		// The colour is set just for the "enough." label and reset to black afterwards, so labels
		// drawn later are not tinted red.
		if(objOver == "enoughBtn" )GUI.skin.label.normal.textColor = Color.red;
		else GUI.skin.label.normal.textColor = Color.black;
	
		GUI.Label(new Rect( 20, 134, 265, 26), "enough.");
		
		GUI.skin.label.normal.textColor = Color.black;
				
		// Edit
		if(edit)
		{
			EditListMouseOver.active = true;
			// The sentence slot is cleared on every frame while edit mode is on.
			curWord = string.Empty;
			GUI.Label(new Rect( 50,568,860,100), editBox);
			GUILayout.BeginArea( new Rect( 80,574, 800,100 ) );
			GUILayout.BeginHorizontal();
			
			// Each button writes its word into the first empty list slot through addWord.
			if(GUILayout.Button("Smart")) addWord("Smart");
			if(GUILayout.Button("Young")) addWord("Young");
			if(GUILayout.Button("Cool")) addWord("Cool");
			if(GUILayout.Button("Hung")) addWord("Hung");
			if(GUILayout.Button("Strong")) addWord("Strong");
			if(GUILayout.Button("Rich")) addWord("Rich");
			if(GUILayout.Button("God")) addWord("God");
			if(GUILayout.Button("Still")) addWord("Still");
			if(GUILayout.Button("Absurd")) addWord("Absurd");
			if(GUILayout.Button("Doubting")) addWord("Doubting");
			if(GUILayout.Button("Evil")) addWord("Evil");
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
		else EditListMouseOver.active = false;
				
		// While a word is being dragged, cursor[1] replaces the system cursor. When the mouse is
		// over a collider tagged "Mouse", cursor[0] is used instead. Otherwise the system cursor
		// comes back.
		if(textGrab)
		{
			Screen.showCursor = false;
			GUI.Label(new Rect( Input.mousePosition.x - 44, Screen.height - Input.mousePosition.y - 10, 64, 64 ), cursor[1]);
		}
		else if (objTag == "Mouse")
		{
			Screen.showCursor = false;
			GUI.Label(new Rect( Input.mousePosition.x - 44, Screen.height - Input.mousePosition.y - 10, 64, 64 ), cursor[0]);
		}
		else Screen.showCursor = true;
		
	}
	
	
	
	public void Update ()
	{
	   if (Input.GetMouseButtonUp(0))
	    {
	        // Turning edit mode on blanks every name, so ReadList stops at the first slot and
	        // addWord fills the list from the top.
	        if (editBtn.HitTest(Input.mousePosition ,Camera.main)) {
	            edit = !edit;
				if(edit)
				{
					for(int i=0; i < panelNames.Length; i++)
					{
						panelNames[i] = string.Empty;
					}
				}
	        } 
	        else {
	        }
			// Update runs before LateUpdate, so by the time LateUpdate handles the same release,
			// textGrab is already false but cursorText still holds the dragged word.
			textGrab = false;
	    }
	}

	public void FixedUpdate ()
	{
	RaycastHit hit = new RaycastHit();
    Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition );
	if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			// These fields are not cleared when the ray hits nothing, so they keep the last
			// collider that was hit.
			objOver =  hit.collider.name;
			objTag = hit.collider.tag;
		}
		
		if(target)
		{
			Quaternion TargetRotation = Quaternion.LookRotation(target.position - transform.position);
			// Each step turns a fixed fraction of the remaining angle. With a 0.02 s fixed step,
			// that is 0.12 of the angle, so the rotation slows as it nears the target.
			transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime * 6);
		}
		
		// Any person value other than 1 to 3 leaves the previous statement in place.
		if(person == 1) enoughStatement = "I am not";
		else if(person == 2) enoughStatement = "You are not";
		else if(person == 3) enoughStatement = "They are not";
		
		
	}
	
	public void LateUpdate ()
	{
	   if (Input.GetMouseButtonDown(0))
	    {	
	
	        
	    }
	    
	   if (Input.GetMouseButtonUp(0))
	    {
			// This rectangle uses Input coordinates. Its y range, Screen.height-160 to
			// Screen.height-134, is the same area as GUI y 134 to 160, where curWord is drawn at x
			// 120.
			if(new Rect(120,Screen.height-160,100,26).Contains(Input.mousePosition) && !string.IsNullOrEmpty(cursorText))
			{
				edit = false;
				// The word is mapped to its place in the default order set by ResetList. Text that
				// is not in this list keeps the row index set when the button was pressed.
				switch (cursorText)
				{
					case "Smart":
						cursorIndex = 0;
					break;
					case "Young":
						cursorIndex = 1;
					break;
					case "Cool":
						cursorIndex = 2;
					break;
					case "Hung":
						cursorIndex = 3;
					break;
					case "Strong":
						cursorIndex = 4;
					break;
					case "Rich":
						cursorIndex = 5;
					break;
					case "God":
						cursorIndex = 6;
					break;
					case "Still":
						cursorIndex = 7;
					break;
					case "Absurd":
						cursorIndex = 8;
					break;
					case "Doubting":
						cursorIndex = 9;
					break;
					case "Evil":
						cursorIndex = 10;
					break;
				}
				
			curWord = cursorText;
			curIndex = cursorIndex;
			StartCoroutine (newPanel(curIndex));
				
			// Every text mouseover is turned on, then the one for the chosen word is turned off.
			// cursorIndex must therefore be a valid index into textMouseovers.
			for(int i=0; i < textMouseovers.Length; i++)
				{
					textMouseovers[i].active = true;
				}
			
			textMouseovers[cursorIndex].active = false;	
			}
		
			// The grab is cleared on every release, whether or not the word was dropped in the
			// slot.
			cursorText = string.Empty;
			
			cursorIndex = 99;
			
	    } 

	
	}	
	
/// <summary>
/// Chooses the same sentence clip as newPanel, by person and curIndex. If person is not 1 to 3,
/// nothing plays.
/// </summary>
public void readSentance(){
		switch(person)
		{
			case 1:
				reader.audio.PlayOneShot(iReading[curIndex]);
			break;
			case 2:
				reader.audio.PlayOneShot(youReading[curIndex]);
			break;
			case 3:
				reader.audio.PlayOneShot(theyReading[curIndex]);
			break;
		}
		
}

public void readAll(){
}

	public IEnumerator newPanel (int panelIndex)
	{
		// The listener volume drops by 0.1 on each frame, so it takes about ten frames to reach
		// silence.
		while (AudioListener.volume > 0) {
			AudioListener.volume -= .1f;
			yield return null;
		}
		
		switch(person)
		{
			case 1:
				reader.audio.PlayOneShot(iReading[curIndex]);
			break;
			case 2:
				reader.audio.PlayOneShot(youReading[curIndex]);
			break;
			case 3:
				reader.audio.PlayOneShot(theyReading[curIndex]);
			break;
		}
		
		GameObject oldPanel = GameObject.FindWithTag("Player");
		Debug.Log(oldPanel);
		// The old panel is retagged so that FindWithTag("Player") will not find it again. It is
		// destroyed only after the turn finishes.
		if(oldPanel) oldPanel.tag = "Destroy";
		
		GameObject newPanel = (GameObject)Instantiate( panelPrefabs[panelIndex] );
		newPanel.transform.parent = transform;
		
		//start camera spinning and play rotation sound
		turning = true;
		// ReadList checks turning and stops its reading while this wait runs.
		yield return new WaitForSeconds (2.5f);	
		audio.PlayOneShot(SFX[0]);
		
		// move on to the next camera target and start rotating towards it
		if(curTarget < 3) curTarget++;
		else curTarget = 0;
		target = targets[curTarget];
		
		// wait for the camers to turn then get out of target mode
		yield return new WaitForSeconds(1.0f);	
		turning = false;
		
		//destroy old panel
		Destroy(GameObject.FindWithTag("Destroy"));
		// The volume rises in steps of 0.1 per frame, back to full, after the old panel is gone.
		while (AudioListener.volume < 1) {
			AudioListener.volume += .1f;
			yield return null;
		}
		
	}
	
	public void addWord(string word)
	{
		// Searches slots 0 through Length-2 and fills only the first empty one. If no slot is
		// empty, the word is dropped.
		for(int i=0; i < (panelNames.Length - 1); i++)
		{	
			if(panelNames[i] == string.Empty)
			{
				//Add New Word
				panelNames[i] = word;
				break;
			}
		}
	}
	
	public IEnumerator ReadList (bool firstread)
	{
		// mark the list as being read
		readingList = true;
		
		if(firstread) 
		{
			reader.audio.PlayOneShot(SFX[1]);
			yield return new WaitForSeconds(3);
		}
		bool Break = false;

		// Reads a fixed 11 entries, so panelNames must hold at least 11.
		for(int i=0; i < 11; i++)
		{
			// If the camera is turning, reading stops here and the rest of this method does not
			// run.
			if(turning) yield break;
						
			string name = panelNames[i];
			
			switch(name)
			{
				case "Smart":
					audio.clip = wordReading[0];
				break;
				case "Young":
					audio.clip = wordReading[1];
				break;
				case "Cool":
					audio.clip = wordReading[2];
				break;
				case "Hung":
					audio.clip = wordReading[3];
				break;
				case "Strong":
					audio.clip = wordReading[4];
				break;
				case "Rich":
					audio.clip = wordReading[5];
				break;
				case "God":
					audio.clip = wordReading[6];
				break;
				case "Still":
					audio.clip = wordReading[7];
				break;
				case "Absurd":
					audio.clip = wordReading[8];
				break;
				case "Doubting":
					audio.clip = wordReading[9];
				break;
				case "Evil":
					audio.clip = wordReading[10];
				break;
				default:
					// The first slot that holds no known word, such as a slot blanked in edit
					// mode, ends the reading.
					Break = true;
				break;
			}
			if(Break)
			{
			break;
			}
			// play the word if nothing is playing and wait for it to finish
			if(audio.clip){
			// A word is skipped if the source is already playing.
			if (!audio.isPlaying) {
					audio.Play ();
					yield return new WaitForSeconds (audio.clip.length);
					
				// delay for godlike
				if(i == 6) yield return new WaitForSeconds(.75f);
					
					audio.Stop ();
				}
			}
			
			
			
			
		}
		// done reading the list
		readingList = false;
	}
	
	
	
	
	// reset the list
	public void ResetList()
	{
		// Restores the eleven default words in the order that the index tables in LateUpdate and
		// ReadList expect.
		for(int i=0; i < 11; i++)
		{
			switch(i)
			{
				case 0:
					panelNames[i] = "Smart";
				break;
				case 1:
					panelNames[i] = "Young";
				break;
				case 2:
					panelNames[i] = "Cool";
				break;
				case 3:
					panelNames[i] = "Hung";
				break;
				case 4:
					panelNames[i] = "Strong";
				break;
				case 5:
					panelNames[i] = "Rich";
				break;
				case 6:
					panelNames[i] = "God";
				break;
				case 7:
					panelNames[i] = "Still";
				break;
				case 8:
					panelNames[i] = "Absurd";
				break;
				case 9:
					panelNames[i] = "Doubting";
				break;
				case 10:
					panelNames[i] = "Evil";
				break;
			}
		}
	}
		
}
