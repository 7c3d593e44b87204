/*
 * Draws and runs a four-panel sound mixer: eight rotating knob buttons (an even-index mic knob and
 * an odd-index knob per panel), four panels whose stanza images slide in and out, per-panel loop
 * toggles, a master volume slider, tooltips and a custom cursor. FixedUpdate raycasts from the
 * mouse into the static objOver/objTag, and LateUpdate reads them for tooltips and for Reset/Skip
 * clicks. The static curPanel unlocks panels one at a time. A countdown in timings advances
 * curPanel through NextPanel. The coroutines animatePanel and animateBG set stanzaPaused, playOnce
 * and timing, which OnGUI and LateUpdate read every frame. Start must allocate the arrays before
 * OnGUI runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Brain : MonoBehaviour
{
  public GUISkin HCSkin;
  public Texture2D KnobButtonOn;
  public Texture2D MicButtonOn;
  public Texture2D KnobButtonOff;
  public Texture2D MicButtonOff;
  Texture2D rotatingButton;
  public GUIStyle rotatingGui;
  /// <summary>
  /// Rotation in degrees of each of the eight knobs. Dragging keeps it near -130..130. OnGUI maps
  /// it linearly to that knob's player volume.
  /// </summary>
  public int[] theAngle;
  /// <summary>
  /// Pivot for each knob's rotation. It is set to the knob's centre after the knob is drawn, so
  /// each frame rotates around the previous frame's centre.
  /// </summary>
  public Vector2[] thePoint;
  public float horizontalSpeed = 400f;
  /// <summary>
  /// Count of unlocked panels; panel k is clickable only while curPanel &gt; k. Movie sets it to 1
  /// and NextPanel raises it by one.
  /// </summary>
  public static int curPanel;
  /// <summary>
  /// Last curPanel value LateUpdate has reacted to, so each unlock triggers the panel fade-in only
  /// once.
  /// </summary>
  private int prevPanel = 0;
  public Texture2D[] panels;
  /// <summary>
  /// Current background alpha per panel, animated by animateBG in steps of 0.01.
  /// </summary>
  float[] panelAlpha;
  /// <summary>
  /// Alpha at which the last animateBG run ended. animateBG compares it with 0.67 to choose whether
  /// to brighten or dim next.
  /// </summary>
  float[] panelStartAlpha;
  public Texture2D[] stanzas;
  /// <summary>
  /// Vertical offset of each stanza image inside its panel: 190 is the rest position and 0 is fully
  /// slid in.
  /// </summary>
  public int[] stanzaPos;
  int[] stanzaStartPos;
  public GameObject[] audioPlayers;
  /// <summary>
  /// Set on a panel's first click; turns on that panel's odd-index knob and player.
  /// </summary>
  bool[] stanzaStarted;
  /// <summary>
  /// True while a panel's stanza is slid in. It makes OnGUI play that panel's even-index player,
  /// and LateUpdate shows its knob hands.
  /// </summary>
  bool[] stanzaPaused;
  public Texture2D[] cursor;
  public static bool hand = false;
  static public string objOver = string.Empty;
  static public string objTag = string.Empty;
  int cursorIndex = 1;
  /// <summary>
  /// Seconds left on each panel's countdown. A panel's loop button and loop tooltip appear only
  /// once its entry reaches zero or below.
  /// </summary>
  public float[] timings;
  /// <summary>
  /// Index of the panel whose countdown LateUpdate is running; 5 means no countdown.
  /// </summary>
  public int timing = 5;
  public Texture2D loop;
  public Texture2D loopDown;
  public Texture2D[] loopIcons;
  public float masterSliderVal;
  /// <summary>
  /// Per panel, set once a non-looping even-index clip has been started, so OnGUI does not restart
  /// it after it ends.
  /// </summary>
  public bool[] playOnce;
  public GameObject resetToolTip;
  public GameObject[] panelHand, knobHands;
  public Texture2D[] toolTips;
  public int showTip = 0;
  public GameObject movie;
  
  /// <summary>
  /// Resets the static state as well, so a level reload through RESET starts from panel 0.
  /// audioPlayers needs at least eight entries.
  /// </summary>
  void  Start (){
      showTip = 0;
      cursorIndex = 1;
      curPanel = 0;
      prevPanel = 0;
      hand = false;
      timing = 5;
      
      int i;
      playOnce = new bool[4];
      for (i = 0; i < playOnce.Length; i++){
          playOnce[i] = false;
      }
      
      theAngle = new int[8];
      for (i = 0; i < theAngle.Length; theAngle[i++] = 0);
      
      stanzaPaused = new bool[4];
      for (i = 0; i < stanzaPaused.Length; stanzaPaused[i++] = false);
      
      thePoint = new Vector2[8];
      stanzaPos = new int[4];
      stanzaStartPos = new int[4];
      panelAlpha = new float[4];
      panelStartAlpha = new float[4];
      stanzaStarted = new bool[4];
      for (i = 0; i < stanzaStarted.Length; stanzaStarted[i++] = false);
      for (i = 0; i < stanzaStartPos.Length; stanzaStartPos[i++] = 190);
      for (i = 0; i < stanzaPos.Length; stanzaPos[i++] = 190);
      
      for (i = 0; i < 8; ++i){
          audioPlayers[i].audio.volume = (theAngle[i] + 130)/ 260;
      }
  }
  
  void  OnGUI (){
      GUI.skin = HCSkin;
      
      // Master control slider.
      masterSliderVal = GUI.HorizontalSlider (new Rect (714, 114, 140, 30), masterSliderVal, 0, 1f);
      
      // Knob i belongs to panel i/2. Even indices are mic knobs that follow stanzaPaused; odd
      // indices are knobs that follow stanzaStarted.
      for (int i = 0; i < 8; ++i){
          switch (i){
              case 0: case 2: case 4: case 6:
                  if (stanzaPaused[i/2]){
                      rotatingButton = MicButtonOn;
                      // Linear angle-to-volume map, e.g. -130 gives 2/264 ≈ 0.008, 0 gives 0.5 and
                      // 130 gives 262/264 ≈ 0.99.
                      audioPlayers[i].audio.volume = (theAngle[i] + 132) / 264f;
                      // A non-looping clip plays once per slide-in; animatePanel clears playOnce
                      // so the next slide-in can play it again.
                      if (!(audioPlayers[i].audio.isPlaying) && !(playOnce[i/2])){
                          audioPlayers[i].audio.Play();
                          if (!(audioPlayers[i].audio.loop))
                              playOnce[i/2] = true;
                      }
                  }
                  else{
                      rotatingButton = MicButtonOff;
                      audioPlayers[i].audio.volume = 0;
                      // Volume is zeroed as well as paused, so the clip stays silent even if it is
                      // played again before the next frame.
                      audioPlayers[i].audio.Pause();
                  }
                  break;
              default:
                  if (stanzaStarted[i/2]) {
                      rotatingButton = KnobButtonOn;
                      audioPlayers[i].audio.volume = (theAngle[i] + 132) / 264f;
                      if (!(audioPlayers[i].audio.isPlaying))
                          audioPlayers[i].audio.Play();
                  }
                  else{
                      rotatingButton = KnobButtonOff;
                      audioPlayers[i].audio.volume = 0;
                      audioPlayers[i].audio.Pause();
                  }
                  break;
          }
          
          // The rotation applies to the button drawn next. The GUI.matrix reset at the end of each
          // iteration stops rotations from adding up across knobs.
          GUIUtility.RotateAroundPivot (theAngle[i], thePoint[i]);
          GUI.depth = 1;
          // The knob responds only when its panel is unlocked (i < curPanel*2; e.g. curPanel 1
          // allows knobs 0 and 1) and its On texture is showing.
          if (GUI.RepeatButton (new Rect (100 + i*60, 60, rotatingButton.width, rotatingButton.height), rotatingButton, rotatingGui) && i < (curPanel*2) && rotatingButton != KnobButtonOff && rotatingButton != MicButtonOff) {
            // The step is horizontalSpeed times the frame time, truncated to int: at 400 and 0.02
            // s that is 8 degrees per event.
            if (Input.GetAxis ("Mouse X") > 0 && theAngle[i] < 130) {
              theAngle[i] = (int)(theAngle[i] + horizontalSpeed * Time.deltaTime); 
            }
            if (Input.GetAxis ("Mouse X") < 0 && theAngle[i] > -130) {
              theAngle[i] = (int)(theAngle[i] - horizontalSpeed * Time.deltaTime);		
            }
          }
          thePoint[i] = new Vector2 (100 + i*60 + rotatingButton.width / 2, 60 + rotatingButton.height / 2);
          GUI.matrix = Matrix4x4.identity;
      }
      
      // The four panel blocks match except for the position, the panel index k and players 2k and
      // 2k+1. The group makes the inner rects relative to the panel's corner.
      GUI.BeginGroup (new Rect (100, 145, panels[0].width, panels[0].height));
      GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, panelAlpha[0]);
      GUI.Box (new Rect (0,0,panels[0].width,panels[0].height), panels[0]);
      
      GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, 1);
      // The stanza is drawn at full alpha and offset by stanzaPos, so at 190 it sits lower inside
      // the group, which clips it.
      GUI.Box (new Rect (0,stanzaPos[0],panels[0].width,panels[0].height), stanzas[0]);
      
      if (curPanel > 0) {
          // The loop toggle appears only after this panel's countdown has run out. The icon
          // texture doubles as the on/off state.
          if (timings[0] <= 0 && GUI.Button (new Rect (354, 164, 26, 26), loopIcons[0])) {
              if (loopIcons[0] == loop) {
                  loopIcons[0] = loopDown;
                  audioPlayers[0].audio.loop = true;
                  if (!(audioPlayers[0].audio.isPlaying))
                      audioPlayers[0].audio.Play();
              }
              else {
                  loopIcons[0] = loop;
                  audioPlayers[0].audio.loop = false;
              }
          }
          // An invisible full-panel button, drawn after the loop button. Each click toggles the
          // panel, sliding the stanza and fading the background in or out together.
          if (GUI.Button (new Rect (0,0,panels[0].width,panels[0].height), "")) {
              if (!(stanzaStarted[0])) {
                  stanzaStarted[0] = true;
                  audioPlayers[0].audio.volume = (theAngle[0] + 130) / 260;
                  audioPlayers[1].audio.volume = (theAngle[1] + 130) / 260;
              }
              StartCoroutine (animateBG (0));
              StartCoroutine (animatePanel (0));
          }
      }
      GUI.EndGroup ();
      
      GUI.BeginGroup (new Rect (495, 145, panels[1].width, panels[1].height));
      GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, panelAlpha[1]);
      GUI.Box (new Rect (0,0,panels[1].width,panels[1].height), panels[1]);
      
      GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, 1);
      GUI.Box (new Rect (0,stanzaPos[1],panels[1].width,panels[1].height), stanzas[1]);
      
      if (curPanel > 1) {
          if (timings[1] <= 0 && GUI.Button (new Rect (354, 164, 26, 26), loopIcons[1])) {
              if (loopIcons[1] == loop) {
                  loopIcons[1] = loopDown;
                  audioPlayers[2].audio.loop = true;
                  if (!(audioPlayers[2].audio.isPlaying))
                      audioPlayers[2].audio.Play();
              }
              else {
                  loopIcons[1] = loop;
                  audioPlayers[2].audio.loop = false;
              }
          }
          if (GUI.Button (new Rect (0,0,panels[1].width,panels[1].height), "")) {
              if (!(stanzaStarted[1])) {
                  stanzaStarted[1] = true;
                  audioPlayers[2].audio.volume = (theAngle[2] + 130) / 260;
                  audioPlayers[2].audio.Play();
                  audioPlayers[3].audio.volume = (theAngle[3] + 130) / 260;
              }
              StartCoroutine (animateBG (1));
              StartCoroutine (animatePanel (1));
          }
      }
      GUI.EndGroup ();
      
      GUI.BeginGroup (new Rect (100, 350, panels[2].width, panels[2].height));
      GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, panelAlpha[2]);
      GUI.Box (new Rect (0,0,panels[2].width,panels[2].height), panels[2]);
      
      GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, 1);
      GUI.Box (new Rect (0,stanzaPos[2],panels[2].width,panels[2].height), stanzas[2]);
      
      if (curPanel > 2) {
          if (timings[2] <= 0 && GUI.Button (new Rect (354, 164, 26, 26), loopIcons[2])) {
              if (loopIcons[2] == loop) {
                  loopIcons[2] = loopDown;
                  audioPlayers[4].audio.loop = true;
                  if (!(audioPlayers[4].audio.isPlaying))
                      audioPlayers[4].audio.Play();
              }
              else {
                  loopIcons[2] = loop;
                  audioPlayers[4].audio.loop = false;
              }
          }
          if (GUI.Button (new Rect (0,0,panels[2].width,panels[2].height), "")) {
              if (!(stanzaStarted[2])) {
                  stanzaStarted[2] = true;
                  audioPlayers[4].audio.volume = (theAngle[4] + 130) / 260;
                  audioPlayers[4].audio.Play();
                  audioPlayers[5].audio.volume = (theAngle[5] + 130) / 260;
              }
              StartCoroutine (animateBG (2));
              StartCoroutine (animatePanel (2));
          }
      }
      GUI.EndGroup ();
      
      GUI.BeginGroup (new Rect (495, 350, panels[3].width, panels[3].height));
      GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, panelAlpha[3]);
      GUI.Box (new Rect (0,0,panels[3].width,panels[3].height), panels[3]);
      
      GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, 1);
      GUI.Box (new Rect (0,stanzaPos[3],panels[3].width,panels[3].height), stanzas[3]);
      
      if (curPanel > 3) {
          if (timings[3] <= 0 && GUI.Button (new Rect (354, 164, 26, 26), loopIcons[3])) {
              if (loopIcons[3] == loop) {
                  loopIcons[3] = loopDown;
                  audioPlayers[6].audio.loop = true;
                  if (!(audioPlayers[6].audio.isPlaying))
                      audioPlayers[6].audio.Play();
              }
              else {
                  loopIcons[3] = loop;
                  audioPlayers[6].audio.loop = false;
              }
          }
          if (GUI.Button (new Rect (0,0,panels[3].width,panels[3].height), "")) {
              if (!(stanzaStarted[3])) {
                  stanzaStarted[3] = true;
                  audioPlayers[6].audio.volume = (theAngle[6] + 130) / 260;
                  audioPlayers[6].audio.Play();
                  audioPlayers[7].audio.volume = (theAngle[7] + 130) / 260;
              }
              StartCoroutine (animateBG (3));
              StartCoroutine (animatePanel (3));
          }
      }
      GUI.EndGroup ();
      
      // Labels are placed at the mouse. Screen.height minus mousePosition.y turns Input's
      // bottom-left origin into GUI's top-left origin.
      switch (showTip) {
        case 1: GUI.Label (new Rect (Input.mousePosition.x - 80, Screen.height - Input.mousePosition.y + 12, 100, 25), toolTips[0]);
            break;
        case 2: GUI.Label(new Rect (Input.mousePosition.x - 80
, Screen.height - Input.mousePosition.y + 12, 100, 25), toolTips[1]);
            break;
        case 3: GUI.Label(new Rect (Input.mousePosition.x - 80, Screen.height - Input.mousePosition.y + 12, 100, 25), toolTips[2]);
            break;
      }
      // The software cursor replaces the system one only while the raycast hits an object tagged
      // "Mouse". cursorIndex picks the frame set in LateUpdate.
      if (objTag == "Mouse") {
        Screen.showCursor = false;
        GUI.Label (new Rect(Input.mousePosition.x - 12,Screen.height - Input.mousePosition.y - 10,64,64), cursor[cursorIndex]);
      }
      else
        Screen.showCursor = true;
  }
  
  /// <summary>
  /// Stores the name and tag of whatever collider is under the mouse. When nothing is hit, the last
  /// values stay as they were.
  /// </summary>
  void FixedUpdate(){
      RaycastHit hit = new RaycastHit();
    
      Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
      if (Physics.Raycast(ray, out hit, Mathf.Infinity))
      {
          objOver = hit.collider.name;
          objTag = hit.collider.tag;
      }
  }
  
  void LateUpdate (){
      for (int i = 0; i < knobHands.Length; ++i){
          if (i % 2 == 0 && !playOnce[i % 2])
                knobHands[i].active = false;
      }
      
      // Shows each unlocked panel's hand object. For a slid-in stanza it shows that panel's two
      // knob hands; the last panel shows all of them.
      for (int i = 0; i < 4; ++i){
          if (curPanel > i)
              panelHand[i].active = true;
            else
                panelHand[i].active = false;
          
            if (stanzaPaused[i]) {
                switch (i){
                    case 0:
                        knobHands[0].active = true;
                        knobHands[1].active = true;
                        break;
                    case 1:
                        knobHands[2].active = true;
                        knobHands[3].active = true;
                        break;
                    case 2:
                        knobHands[4].active = true;
                        knobHands[5].active = true;
                        break;
                    case 3:
                        for (int x = 0; x < knobHands.Length; ++x)
                            knobHands[x].active = true;
                        break;
                }
            }
      }
      
      // Cursor
      if (Input.GetMouseButtonUp(0)){
          cursorIndex = 1;
          switch (objOver){
              case "RESET": Application.LoadLevel (Application.loadedLevel);
              break;
              case "skip": movie.SendMessage("endVideo");
              movie.audio.loop = false;
              movie.audio.Stop();
              break;
          }
      }
      else
      {
          cursorIndex = 0;
          // Tooltip 1 is for reset, 2 for a loop button whose countdown has ended, and 3 for a
          // stanza hand. Anything else clears the tooltip.
          showTip = 0;
          switch (objOver){
              case "RESET": showTip = 1;
              break;
              case "Loop_Over_1": if (timings[0] <= 0) showTip = 2;
              break;
              case "Loop_Over_2": if (timings[1] <= 0) showTip = 2;
              break;
              case "Loop_Over_3": if (timings[2] <= 0) showTip = 2;
              break;
              case "Loop_Over_4": if (timings[3] <= 0) showTip = 2;
              break;
              case "HandStanza1": showTip = 3;
              break;
              case "HandStanza2": showTip = 3;
              break;
              case "HandStanza3": showTip = 3;
              break;
              case "HandStanza4": showTip = 3;
              break;
          }
      }
      
      // The master slider.
      audio.volume = masterSliderVal;
      // Background audio starts once the first panel is unlocked, and the master slider controls
      // its volume.
      if (curPanel > 0 && !(audio.isPlaying))
          audio.Play();
      
      // On an unlock, the new panel k = curPanel-1 gets start alpha 0.67 and alpha 0.37. animateBG
      // then takes its dimming branch, whose loop does not run at 0.37, and it records 0.37. The
      // panel therefore shows dim, and its first click brightens it.
      if (prevPanel != curPanel && curPanel <= 4){
          panelStartAlpha[curPanel - 1] = 0.67f;
          panelAlpha[curPanel - 1] = 0.37f;
          StartCoroutine (animateBG (curPanel - 1));
          prevPanel = curPanel;
      }
      
	  // Counts down the active panel's timer in frame time. When it runs out, NextPanel toggles
	  // that panel back and unlocks the next one.
	  if (timing < 5){
          timings[timing] -= Time.deltaTime;
          if (timings[timing] <= 0){
              StartCoroutine (NextPanel (0, timing));
              audioPlayers[0].audio.Stop();
          }
      }
  }
  
  /// <summary>
  /// Toggles a stanza based on where it last came to rest. From 190 it slides up 5 px per frame, so
  /// 38 frames reach 0, and turns stanzaPaused on. Otherwise it slides back to 190 and turns it
  /// off. It then records the resting position.
  /// </summary>
  IEnumerator  animatePanel ( int index ){
    if (stanzaStartPos[index] >= 190){
        stanzaPaused[index] = true;
        playOnce[index] = false;
        while (stanzaPos[index] > 0) {
            stanzaPos[index] = stanzaPos[index] - 5;
            yield return null;
        }
    }
    else{
        stanzaPaused[index] = false;
        playOnce[index] = false;
        while (stanzaPos[index] < 190) {
            stanzaPos[index] = stanzaPos[index] + 5;
            yield return null;
        }
    }
    stanzaStartPos[index] = stanzaPos[index];
  }
  
  /// <summary>
  /// A panel that last rested below 0.67 brightens to 0.9 and, if it is the newest panel, starts
  /// its countdown. Otherwise it dims to 0.45 and stops the countdown. Recording the final alpha
  /// makes the next call take the other branch.
  /// </summary>
  IEnumerator animateBG ( int index) {
      if (panelStartAlpha[index] < 0.67f) {
          if (index >= curPanel - 1)
                timing = index;
          while (panelAlpha[index] < 0.9f)
          {
              panelAlpha[index] += .01f;
              yield return null;
          }
      }
      else{
          if (index >= curPanel - 1)
                timing = 5;
          while (panelAlpha[index] > 0.45f)
          {
              panelAlpha[index] -= .01f;
              yield return null;
          }
      }
      panelStartAlpha[index] = panelAlpha[index];
  }
  
  /// <summary>
  /// After the delay, it toggles the given panel's background and stanza and pauses the player at
  /// that index. It then unlocks one more panel.
  /// </summary>
  IEnumerator NextPanel ( int time, int index) {
      yield return new WaitForSeconds (time);
      if (index < 5){
          StartCoroutine (animateBG (index));
          StartCoroutine (animatePanel (index));
          audioPlayers[index].audio.Pause();
      }
      curPanel++;
  }
}
