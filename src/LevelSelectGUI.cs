/*
 * Draws the level select menu: a centered 5 by 5 grid of buttons named from levNames, plus
 * Tutorial, Main Menu and Quit, each loading a scene by name. Start publishes levNames as levStr,
 * which InGameGUI reads for level titles.
 */
using UnityEngine;

public class LevelSelectGUI : MonoBehaviour {
	
	public string[] levNames;
	public static string[] levStr;

	
	private int cornerX =100;
	private int cornerY = 100;
	
	private int boxX = 910;
	private int boxY = 270;
	
	private int scaleX = 170;
	private int scaleY = 35;
	
	void Start(){
		levStr = levNames;
	}
	
	void OnGUI () {
		GUIStyle lsGUIStyle = new GUIStyle("button"); 
		lsGUIStyle.fontSize = 26;
		
		// Centers the 910 by 270 box on the screen.
		cornerX = Screen.width/2 - boxX/2;
		cornerY = Screen.height/2 - boxY/2;
		
		DrawQuad(new Rect(cornerX, cornerY, boxX, boxY), new Color(0f, 0f, 0f, 0.5f), "Level Select");
		
		lsGUIStyle.fontSize = 16;
		for(int i = 1; i<=5;i++){
			for(int j = 1; j<=5;j++){
				// Column i and row j map to level n = j + 5(i-1); for example, i 2 and j 3 loads
				// Level8 with label levNames[7], so levNames needs 25 entries.
				if(GUI.Button(new Rect(cornerX+10*i+(scaleX*(i-1)), cornerY+(10+scaleY)*j, scaleX, scaleY), levNames[j+(5*(i-1))-1], lsGUIStyle)){
					Application.LoadLevel("Level" + (j+(5*(i-1))));
				}
			}
		}
		
		lsGUIStyle.fontSize = 26;
		if(GUI.Button(new Rect(Screen.width/2-150, Screen.height/6, 300, 60), "Tutorial", lsGUIStyle)){
			Application.LoadLevel("Tutorial");
		}
		
		if(GUI.Button(new Rect(Screen.width/2-205, Screen.height-150, 200, 40), "Main Menu", lsGUIStyle)){
			Application.LoadLevel("StartScreen");
		}		
		
		if(GUI.Button(new Rect(Screen.width/2+5, Screen.height-150, 200, 40), "Quit", lsGUIStyle)){
			Application.Quit();
		}		
	}
	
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
