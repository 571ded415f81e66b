/*
 * Runs a level's play screen and scores its goal. In edit mode (Kinem true), OnGUI draws a part
 * bar whose buttons spawn prefabs at the mouse and use up per-slot counts. GO clears Kinem, and
 * the physics scripts watch that flag. While this goal's trigger is touched during a run, each
 * Ball inside its shrunken bounds is retagged Checked and adds a point, and a Checked collider
 * leaving removes one. When score reaches levelScore, a win panel appears and time stops until
 * Modify or a scene load.
 */
using UnityEngine;

public class InGameGUI : MonoBehaviour {

	/// <summary>
	/// Part icons, one per bar button; Start also uses tex[5] as the GO button background, so there
	/// must be at least six.
	/// </summary>
	public Texture2D[] tex;
	
	/// <summary>
	/// Static copies of the inspector arrays, reassigned on every OnGUI so other scripts can read
	/// them; counts shares setC's array, so spending a part also lowers setC.
	/// </summary>
	public static GameObject[] objs;
    public GameObject[] setObj;
	public static GameObject[] Robjs;
	public GameObject[] setRObj;
	public static int[] counts;
	public int[] setC;
	
    public Font fnt;
	private bool levelOver;
	
	public GUISkin standardSkin;
	private GUIStyle guiStyle;
    public static bool Kinem = true;
	
	/// <summary>
	/// Gates all drawing in OnGUI; LevelText clears it while its intro panel is up.
	/// </summary>
	public static bool GUIActive;
	
	public Camera cam;
	
	private int buttonWidth = 100;
	
	private int score;
	public int levelScore;
	
	private int center;
	
	private GameObject[] balls;
	
	private GameObject[] checkedBalls;
	
	void Start () {
		cam = Camera.main;
		guiStyle = new GUIStyle();
		guiStyle.fontSize = 40;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.normal.textColor = new Color(0f, .8f, 0f, 1f);
		guiStyle.normal.background = tex[5];
		GUIActive = true;
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		// Any Ball touching the trigger starts a scan of every Ball in the scene, not only other.
		if(Kinem==false && other.gameObject.tag=="Ball")
		{
			balls = GameObject.FindGameObjectsWithTag("Ball");
			for(int i = 0; i <= balls.Length-1; i++)
			{
				float ballWidth = balls[i].renderer.bounds.extents.x;
				float ballHeight = balls[i].renderer.bounds.extents.y;
				
				float goalWidth = this.gameObject.renderer.bounds.extents.x;
				float goalHeight = this.gameObject.renderer.bounds.extents.y;
				
				// Extents are half sizes, so each edge moves in by a quarter of the ball's size: a
				// goal at x 0 with half width 2 and a ball with half width 0.5 gives goalRight 0 +
				// 2 - 0.25 = 1.75.
				float goalTop = this.gameObject.transform.position.y + goalHeight - ballHeight/2;
				float goalRight = this.gameObject.transform.position.x + goalWidth - ballWidth/2;
				float goalBottom = this.gameObject.transform.position.y - goalHeight + ballHeight/2;
				float goalLeft = this.gameObject.transform.position.x - goalWidth + ballWidth/2;
				
				float ballX = balls[i].transform.position.x;
				float ballY = balls[i].transform.position.y;
				
				if(ballX < goalRight && 
					ballY < goalTop && 
					ballX > goalLeft &&
					ballY > goalBottom)
				{
					// Each ball found inside is retagged and counted once, so several balls inside
					// can add several points in one call.
					balls[i].tag = "Checked";
					score++;
				}
			}
		}
		
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		// Only a retagged collider gives its point back, so a Ball that never scored leaves score
		// alone.
		if(other.gameObject.tag=="Checked")
		{
			other.gameObject.tag = "Ball";
			score--;
		}
		
	}
	
	void OnGUI () {
		
		// Screen.width/2 is integer division before rounding; at 1280 wide, center is 590, and the
		// top buttons are laid out from it.
		center = Mathf.RoundToInt(Screen.width/2)-50;
		
		GUI.skin.font = fnt;
		GUI.skin.label.fontSize = 36;
		
		objs = setObj;
		Robjs = setRObj;
		counts = setC;
        // Shares the screen among the bar buttons with 10-pixel gaps: 1280 wide with six textures
        // gives (1280 - 90) / 6 = 198 after integer division.
        buttonWidth = Mathf.RoundToInt((Screen.width-10*(tex.Length+3))/tex.Length);
		
		if(GUIActive){
			if(levelOver==false){
				Vector3 score2d = cam.WorldToScreenPoint(this.gameObject.transform.position);
				
				// Restores normal time on each frame the level is not over, undoing the pause set
				// once it is won.
				Time.timeScale = 1;
				
				// Places the score over the goal; screen y is flipped because GUI y grows
				// downward.
				GUI.Label(new Rect(score2d.x-50, Screen.height-score2d.y-25, 100, 40), score + "/" + levelScore);
				
				GUI.skin.label.fontSize = 24;
				// Level scenes start at build index 3, so index 3 reads levStr[0]; the Tutorial before
				// them has no entry in levStr and shows its scene name.
				GUI.Label(new Rect(Screen.width/2+220, 10, 300, 40), Application.loadedLevel < 3 ? Application.loadedLevelName : LevelSelectGUI.levStr[Application.loadedLevel-3]);
				
				if(Kinem == true){

					DrawQuad(new Rect(10, Screen.height-60, Screen.width-25, 60), new Color(0f, .0f, 0f, 0.9f), string.Empty);
					for(int i = 0; i < tex.Length; i++)
					{
						if(GUI.Button(new Rect(20+((buttonWidth+10)*(i)), Screen.height-70, buttonWidth,40), tex[i]))
						{
                            // Slot 1 differs only in having its y scale cut by 0.5 after spawning;
                            // both paths need a part left and GhostSnap.ghostExists false.
                            if (i != 1)
                            {
    							if(counts[i] > 0 && GhostSnap.ghostExists == false)
    							{
    								Instantiate(objs[i], cam.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity);
    								counts[i]--;
    							}
                            }
                            else
                            {
                                if (counts[i] > 0 && GhostSnap.ghostExists == false)
                                {
                                    GameObject springGhost = Instantiate(objs[i], cam.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity) as GameObject;
                                    springGhost.transform.localScale -= new Vector3(0, .5f, 0);
                                    counts[i]--;
                                }
                            }
						}
						GUI.Label(new Rect((buttonWidth/2)-70+((buttonWidth+10)*(i)), Screen.height-30, buttonWidth/2,40), "Parts: " + counts[i]);
					}
					
					if(GUI.Button(new Rect(center+75, 10, 60, 60), "GO!", guiStyle)){
						Kinem = false;
						
					}
					
					if(GUI.Button(new Rect(center-150, 10, 100, 30), "Level Select")){
						Kinem = true;
						Application.LoadLevel("Level_Select");
					}
				}
				
				// Drawn in both modes: returns to edit mode, zeroes score and retags every Checked
				// ball as Ball, so OnTriggerExit2D cannot subtract for them later.
				if(GUI.Button(new Rect(center+150, 10, 100, 30), "Stop")){
					Kinem = true;
					score = 0;
					
					checkedBalls = GameObject.FindGameObjectsWithTag("Checked");
					for(int i = 0; i <= checkedBalls.Length-1; i++)
					{
						checkedBalls[i].tag = "Ball";
					}
				}
				
				if(GUI.Button(new Rect(center-40, 10, 100, 30), "Restart Level")){
					Kinem = true;
					Application.LoadLevel(Application.loadedLevelName);
				}
			}
			else{
				Time.timeScale = 0;
			}
			
			// Checked in both modes, so the win stays in effect until Modify sets score to 0.
			if(score >= levelScore){
				levelOver = true;
				
				DrawQuad(new Rect(center-50, Screen.height/2-110, 200, 225), new Color(0f, 0f, 0f, 0.8f), "YOU WIN!");
				
				// The last scene in the build gets no Next Level button, so its panel has three
				// buttons spaced wider.
				if(Application.loadedLevel==Application.levelCount-1){
					
					if(GUI.Button(new Rect(center-40, Screen.height/2-70, 180, 50), "Modify")){
						Kinem = true;
						score = 0;
						
						checkedBalls = GameObject.FindGameObjectsWithTag("Checked");
						for(int i = 0; i <= checkedBalls.Length-1; i++)
						{
							checkedBalls[i].tag = "Ball";
						}
						
						levelOver = false;
					}
					
					if(GUI.Button(new Rect(center-40, Screen.height/2-10, 180, 50), "Level Select")){
						Kinem = true;
						Application.LoadLevel("Level_Select");
					}
					
					if(GUI.Button(new Rect(center-40, Screen.height/2+50, 180, 50), "Replay Level")){
						Kinem = true;
						Application.LoadLevel(	Application.loadedLevelName);
					}
				}
				else{
					
					// Same reset as Stop, plus clearing levelOver so the next frame sets timeScale
					// back to 1.
					if(GUI.Button(new Rect(center-40, Screen.height/2-75, 180, 40), "Modify")){
						Kinem = true;
						score = 0;
						
						checkedBalls = GameObject.FindGameObjectsWithTag("Checked");
						for(int i = 0; i <= checkedBalls.Length-1; i++)
						{
							checkedBalls[i].tag = "Ball";
						}
						
						levelOver = false;
					}
					
					if(GUI.Button(new Rect(center-40, Screen.height/2+15, 180, 40), "Level Select")){
						Kinem = true;
						
						Application.LoadLevel("Level_Select");
					}
					
					if(GUI.Button(new Rect(center-40, Screen.height/2-30, 180, 40), "Next Level")){
						Kinem = true;
						
						Application.LoadLevel(Application.loadedLevel+1);
					}
					
					if(GUI.Button(new Rect(center-40, Screen.height/2+60, 180, 40), "Replay Level")){
						Kinem = true;
						
						Application.LoadLevel(	Application.loadedLevelName);
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Makes a new 1x1 texture on every call, assigns it to the shared box skin and releases it
	/// once the box is drawn.
	/// </summary>
	void DrawQuad(Rect position, Color color, string strng) {
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0,0,color);
        texture.Apply();
		GUI.skin.box.normal.background = texture;
		GUI.skin.box.fontSize = 24;
		GUI.Box(position, strng);
		Destroy(texture);
    }
}
