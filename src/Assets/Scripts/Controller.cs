/*
 * Runs the on-screen palette for a scene of textured objects. OnGUI draws the thumbnail columns,
 * the control buttons, the slide-out corpse panel, the puck volume toggles and a software cursor.
 * Holding a thumbnail stores the dragged item in cursor, cursorIndex and cursorArray. LateUpdate
 * acts on the mouse release: DropImage applies the item to whatever the camera ray hits, then the
 * drag state is cleared. The static fields let Spin2Degrees and GrabRotate share the spin flag and
 * alert text.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controller : MonoBehaviour {

	public GUISkin MySkin;
	
	public Texture2D buttonbg;
	
	public GameObject backgroundPlane;
	
	private Vector2 screenAdj;
	
	public Texture2D hand;
	public Texture2D pointer;
	public Texture2D grab;
	public Texture2D cursor;
	/// <summary>
	/// Tag naming the array that cursorIndex indexes during a drag, or the "flip" tool; DropImage
	/// switches on it and every release empties it.
	/// </summary>
	private string cursorArray;
	private int cursorIndex;
	public Texture2D EmptyPix;
	
	public Texture2D[] imageThumbs;
	public Texture2D[] imageStills;
	public Texture2D[] videoThumbs;
	public MovieTexture[] videoFiles;
	
	public Texture2D[] audioStates;
	public string[] audioLabels;
	public GameObject[] audioPlayers;
	
	public Texture2D[] textThumbs;
	public Texture2D[] textStills;
	public string[] textLabels;
	
	public Texture2D[] controls;
	public float alertDuration;
	public string grabAlertMessage;
	/// <summary>
	/// Static copy of grabAlertMessage, set in Start, so GrabRotate can read it without a
	/// Controller reference.
	/// </summary>
	static public string grabAlert;
	public Texture2D[] audioToggle;
	public GameObject[] pucks;
	public AudioClip[] movieAudio;
	
	/// <summary>
	/// Horizontal slide of the right panel in pixels: 0 when closed, -30 when the corpse column is
	/// fully shown.
	/// </summary>
	private int rightOffset;
	public Texture2D[] stanzas;
	public Texture2D[] stanzasImg;
	/// <summary>
	/// Bottom-edge text; GrabRotate posts only while it is empty, and clearAlert empties it again.
	/// </summary>
	static public string alertMessage = string.Empty;
	static public bool spin = true;
	
	public Vector2 mStartPos, mEndPos;

	public void Start () {
		cursor = pointer;
		BackgroundSetup();
		// Left edge of the 230-pixel-wide right panel, computed once at start so the panel sits
		// flush against the right side.
		screenAdj.x = Screen.width - 230;
		grabAlert = grabAlertMessage;
	}
	
	public void OnGUI () {
		GUI.skin = MySkin;
		MySkin.button.normal.background = buttonbg;
		MySkin.button.hover.background = buttonbg;
		MySkin.button.active.background = buttonbg;
		
		// RepeatButton returns true every frame a button is held, which is what puts the thumbnail
		// on the cursor and starts a drag.
		GUI.BeginGroup(new Rect(0, 100, 60, (videoThumbs.Length)*30));
		for (int i = 0; i < videoThumbs.Length; i++)
		{
			if (GUI.RepeatButton(new Rect(0, i*30, 30, 30), videoThumbs[i])){
				cursor = videoThumbs[i];
				cursorIndex = i;
				cursorArray = "videoFiles";
			}
		}
		
		for (int i = 0; i < imageThumbs.Length; i++)
		{
			if (GUI.RepeatButton(new Rect(30, i*30+60, 30, 30), imageThumbs[i])){
				cursor = imageThumbs[i];
				cursorIndex = i;
				cursorArray = "imageStills";
			}
		}
		GUI.EndGroup();
		
		MySkin.label.alignment = TextAnchor.UpperRight;
		
		GUI.BeginGroup(new Rect(screenAdj.x + rightOffset, 100, 230, (audioPlayers.Length+textStills.Length+3) * 30));
		
		if(GUI.Button( new Rect( 200, 0, 30, 30 ), controls[0] )) {
			spin = true;
		}
		// Hover tests use Input.mousePosition, whose origin is bottom-left, so this button's GUI
		// rows 100 to 130 become Screen.height-130 to Screen.height-100.
		if (new Rect(screenAdj.x+200+rightOffset, Screen.height-130, 30, 30).Contains(Input.mousePosition)) {
			GUI.Label(new Rect(0,8,195,25), "Spin (click only)");
		}
		
		
		
		
		if (GUI.RepeatButton( new Rect( 200, 30, 30, 30 ), controls[1] )) {
			cursor = controls[1];
			cursorArray = "flip";
		}
		if (new Rect(screenAdj.x+200+rightOffset, Screen.height-160, 30, 30).Contains(Input.mousePosition)) {
			GUI.Label(new Rect(0,38,195,25), "Flip Image (drag)");
		}
		
		
		// Only the two rest positions start a slide, so a click while rightOffset is between 0 and
		// -30 is ignored.
		if(GUI.Button( new Rect( 200, 60, 30, 30 ), controls[2] )) {
			if (rightOffset == 0) {
				StartCoroutine(theCorpse("in"));
			} else if (rightOffset == -30) {
				StartCoroutine(theCorpse("out"));
			}
		}
		if (new Rect(screenAdj.x+200+rightOffset, Screen.height-190, 30, 30).Contains(Input.mousePosition)) {
			GUI.Label(new Rect(0,68,195,25), "The Corpse (click)");
		}
		
		
		
		for (int i = 0; i < textThumbs.Length; i++)
		{
			if (GUI.RepeatButton(new Rect(200, i*30 + 90, 30, 30), textThumbs[i])){
				cursor = textThumbs[i];
				cursorIndex = i;
				cursorArray = "textStills";
			}
			if (new Rect(screenAdj.x+200+rightOffset, Screen.height-130-(i+textThumbs.Length)*30, 30, 30).Contains(Input.mousePosition)) {
				GUI.Label(new Rect(0,(i+textThumbs.Length)*30+5,195,25), textLabels[i]);
			}
		}
		
		
		// Audio rows start below the text rows at row textThumbs.Length; each shows a stop icon
		// while its source plays and a play icon otherwise.
		for (int i = 0; i < audioPlayers.Length; i++) {
			if (audioPlayers[i].audio.isPlaying){
				if(GUI.Button( new Rect( 200, (i+textThumbs.Length)*30+90, 30, 30 ), audioStates[2] )) {
					audioPlayers[i].audio.Stop();
				}
				
			} else {
				if(GUI.Button( new Rect( 200, (i+textThumbs.Length)*30+90, 30, 30 ), audioStates[0] )) {
					audioPlayers[i].audio.Play();
				}
			}
			if (new Rect(screenAdj.x+200+rightOffset, Screen.height-220-(i+textThumbs.Length)*30, 30, 30).Contains(Input.mousePosition)) {
				GUI.Label(new Rect(0,((i+textThumbs.Length)*30)+95,195,25), audioLabels[i]);
			}

		}
		
		GUI.EndGroup();
		
		// At rightOffset -30 the stanza buttons land at x = Screen.width - 30.
		if (rightOffset < 0) {
			GUI.BeginGroup(new Rect(screenAdj.x + rightOffset, 40, 260, (audioPlayers.Length+textStills.Length+7) * 30));
			
			for (int i = 0; i < stanzas.Length; i++)
			{
				if (GUI.RepeatButton(new Rect(230, i*30, 30, 30), stanzas[i])){
					cursor = stanzas[i];
					cursorIndex = i;
					cursorArray = "stanzaStills";
				}
			}
			if (new Rect(screenAdj.x+rightOffset+230, 10, 30, (audioPlayers.Length+textStills.Length+7) * 30).Contains(Input.mousePosition)) {
				GUI.Label(new Rect(30,7,195,25), "Corpse Lines");
			}
			GUI.EndGroup();
		}
		
		MySkin.button.normal.background = null;
		MySkin.button.hover.background = null;
		MySkin.button.active.background = null;

		GUI.BeginGroup( new Rect(0, 215, 230, 500) );
		// Only pucks with a clip get a toggle, at y = min(i*130, 352), and puck 3 goes in the left
		// column; for example, puck 3 gets 352 because 390 is clamped. Volume flips between
		// exactly 1 and 0.
		for (int i = 0; i < pucks.Length; i ++) {
			if (pucks[i].audio.clip){
				if(GUI.Button( new Rect( ((i==3) ? 0 : 200), Mathf.Min(i*130,352), 30, 30 ), ((pucks[i].audio.volume == 1) ? audioToggle[0] : audioToggle[1]) )) {
					if (pucks[i].audio.volume == 1) {
						pucks[i].audio.volume = 0;
					} else {
						pucks[i].audio.volume = 1;
					}
				}
			}
			
		}
		GUI.EndGroup();
		
		MySkin.label.alignment = TextAnchor.UpperCenter;
		
		GUI.Label(new Rect(0,Screen.height-25,Screen.width,25), alertMessage);
		
		// pucks needs at least four entries; a volume of exactly 1 on pucks[3] counts as
		// background audio being on.
		string bgText = (pucks[3].audio.volume != 1 ? "" : "background audio");
		
		GUI.Label(new Rect(0,Screen.height-21,160,25), bgText);
		
		// Fixed pixel hover zones in mouse coordinates; once the panel moves, the shifted control
		// column and the corpse-line column replace the plain control column.
		Rect videoColumn = new Rect(0,110,32,390);
		Rect imageColumn = new Rect(32,170,32,272);
		
		
		Rect controlColumn = new Rect(928,80,32,420);
		Rect shiftedControlColumn = new Rect(896,80,32,420);
		Rect corpseLineColumn = new Rect(928,20,32,540);
		Screen.showCursor = false;
		
		// An idle cursor becomes hand over a draggable column and pointer elsewhere; any other
		// texture means a drag is in progress.
		if (cursor == EmptyPix || cursor == hand || cursor == pointer) {
			if (rightOffset < 0) {
				if (videoColumn.Contains(Input.mousePosition) ||
				    imageColumn.Contains(Input.mousePosition) ||
				    shiftedControlColumn.Contains(Input.mousePosition) ||
				    corpseLineColumn.Contains(Input.mousePosition)) {
					cursor = hand;
						
				} else {
					cursor = pointer;
				}
			} else {
				if (videoColumn.Contains(Input.mousePosition) ||
				    imageColumn.Contains(Input.mousePosition) ||
				    controlColumn.Contains(Input.mousePosition)) {
				   	cursor = hand;
						
				} else {
					cursor = pointer;
				}
			}		
	
			// GUI y grows downward, so Screen.height minus mouse y converts the position; the
			// 64-pixel icon is offset 30 left and 8 up.
			GUI.Label(new Rect(Input.mousePosition.x-30, Screen.height - Input.mousePosition.y - 8, 64, 64), cursor);
		
		} else {
			// While dragging, the 24-pixel thumbnail is centred on the mouse with the grab icon
			// drawn over it.
			GUI.Label(new Rect(Input.mousePosition.x-12, Screen.height - Input.mousePosition.y - 12, 24, 24), cursor);
			GUI.Label(new Rect(Input.mousePosition.x-30, Screen.height - Input.mousePosition.y - 8, 64, 64), grab);
		}
		
	}
	
	public void LateUpdate () {
		// OnGUI sets spin after this frame's Update, so Spin2Degrees sees it in the next Update
		// before this line clears it: once per click.
		spin = false;
		
		if (Input.GetMouseButtonDown(0)) {
			mStartPos = Input.mousePosition;
		}
		
		if (Input.GetMouseButtonUp(0)) {
			// A drop needs a drag tag and more than 39 pixels of travel. For example, a press at
			// (10,300) and a release at (60,300) give a distance of 50 and drop, while releasing
			// on the thumbnail itself does nothing.
			if (cursorArray != string.Empty && Vector2.Distance(mStartPos, Input.mousePosition) > 39) {
				DropImage();
			}
			cursor = EmptyPix;
			cursorArray = string.Empty;
		}		
	}

	public IEnumerator clearAlert () {
		yield return new WaitForSeconds (alertDuration);
		alertMessage = string.Empty;
	}
	
	public void DropImage () {
		RaycastHit hit = new RaycastHit();
		
		// The hit object needs a renderer and an AudioSource, because each case reads or writes
		// them.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
			if(Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				switch (cursorArray) {
					case("imageStills"):
							hit.collider.renderer.material.mainTexture = imageStills[cursorIndex];
							hit.transform.audio.clip = null;
					
						break;
					case("videoFiles"):
						// Only videos 3, 7, 11 and 12 carry sound, mapped to movieAudio 0 to 3 in
						// order; any other video clears the clip.
						switch (cursorIndex){
						  case 3:
						    hit.transform.audio.clip = movieAudio[0];
						  break;
						  case 7:
						  	hit.transform.audio.clip = movieAudio[1];
						  break;
						  case 11:
						  	hit.transform.audio.clip = movieAudio[2];
						  break;
						  case 12:
						  	hit.transform.audio.clip = movieAudio[3];
						  break;
						  default:
							hit.transform.audio.clip = null;
						  break;
						}
						
						if (!hit.transform.audio.isPlaying) {
							hit.transform.audio.Play();
						}

							hit.collider.renderer.material.mainTexture = videoFiles[cursorIndex];
					
						  videoFiles[cursorIndex].Play();
						  videoFiles[cursorIndex].loop = true;
						  // Forcing volume 1 makes a puck's toggle show sound on after a video
						  // drop.
						  hit.transform.audio.volume = 1;
						break;
						
					case("textStills"):
							// Objects tagged BG keep their texture for text and stanza drops, but
							// their clip is still cleared.
							if (hit.collider.gameObject.tag != "BG") {
								hit.collider.renderer.material.mainTexture = textStills[cursorIndex];
							}

							hit.transform.audio.clip = null;
					
						break;
					case("stanzaStills"):
							if (hit.collider.gameObject.tag != "BG") {
								hit.collider.renderer.material.mainTexture = stanzasImg[cursorIndex];
							}
							
							hit.transform.audio.clip = null;
					
						break;
						
						
					case("flip"):
						// Negating the local x scale mirrors the object, and a second flip
						// restores it; the struct copy must be written back.
						Vector3 flipScale = hit.collider.gameObject.transform.localScale;
						flipScale.x = -flipScale.x;
						hit.collider.gameObject.transform.localScale = flipScale;
						break;
					default:
						cursorArray = "";
						break;
				}
			} else {
				print("no object was hit!");
			}
	}
	
	public void BackgroundSetup () {
		float planeDistance = backgroundPlane.transform.position.z - Camera.main.transform.position.z;
		Vector3 upRight = Camera.main.ViewportToWorldPoint(new Vector3 (1f, 1f, planeDistance));
		Vector3 upLeft = Camera.main.ViewportToWorldPoint(new Vector3 (0f, 1f, planeDistance));
		Vector3 downRight = Camera.main.ViewportToWorldPoint(new Vector3 (1f, 0f, planeDistance));
		// The viewport corners at the plane's depth give the visible world size. For example,
		// corners 16 units apart across and 9 down give a scale of (16, 9), with z unchanged.
		float screenHeight = Vector3.Distance(upRight, downRight);    
		float screenWidth = Vector3.Distance(upRight, upLeft);
		
		Vector3 scale = backgroundPlane.transform.localScale;
		scale.x = screenWidth;
		backgroundPlane.transform.localScale = scale;
		
		scale = backgroundPlane.transform.localScale;
		scale.y = screenHeight;
		backgroundPlane.transform.localScale = scale;
		
		// Centres the plane on the camera in x and y, leaving its depth as is.
		Vector3 position = backgroundPlane.transform.position;
		position.x = Camera.main.transform.position.x;
		backgroundPlane.transform.position = position;
		position = backgroundPlane.transform.position;
		position.y = Camera.main.transform.position.y;
		backgroundPlane.transform.position = position;
	}
	
	/// <summary>
	/// Moves the panel one pixel per frame, so a full slide takes 30 frames; any other dir does
	/// nothing.
	/// </summary>
	public IEnumerator theCorpse (string dir) {
		if (dir == "in") {
			while (rightOffset > -30) {
				rightOffset -= 1;
				
				yield return null;
			}
		} else if (dir == "out") {
			while (rightOffset < 0) {
				rightOffset += 1;
				
				yield return null;
			}
		}
	}
	
}
