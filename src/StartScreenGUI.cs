/*
 * Draws the title screen: a dark full-screen box, a title and subtitle, and buttons that load
 * Level_Select or quit. It sets the font, label size and UpperCenter alignment on the shared
 * GUI.skin, and these stay in force for later GUI drawn with that skin.
 */
using UnityEngine;

public class StartScreenGUI : MonoBehaviour {
	
	public Font fnt;
	public Texture tex;

	void OnGUI () {
		GUI.skin.font = fnt;
		GUI.skin.label.fontSize = 96;
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		DrawQuad(new Rect(10, 10, Screen.width-20, Screen.height-20), new Color(0f, 0f, 0f, 0.8f), string.Empty);
		
		GUI.Label(new Rect(Screen.width/2-400, Screen.height/2-200, 800, 300), "The Puzzle Machine");
		
		GUI.skin.label.fontSize = 40;
		GUI.Label(new Rect(Screen.width/2-400, Screen.height/2-75, 800, 300), "An Incredible Machine-Like Game");
		
		// A new button style is made on each OnGUI call, so its 26 size leaves the shared skin
		// untouched.
		GUIStyle lsGUIStyle = new GUIStyle("button"); 
		lsGUIStyle.fontSize = 26;
		
		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height/2+50, 200, 80), "Level Select", lsGUIStyle)){
			Application.LoadLevel("Level_Select");
		}
		
		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height/2+140, 200, 80), "Quit", lsGUIStyle)){
			Application.Quit();
		}
		
		if(GUI.Button(new Rect(Screen.width-250, 10, 240, 100), tex)){
			
		}
	}
	
	void DrawQuad(Rect position, Color color, string strng) {
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0,0,color);
        texture.Apply();
		GUI.skin.box.normal.background = texture;
		GUI.Box(position, strng);
		Destroy(texture);
    }
}
