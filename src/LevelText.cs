/*
 * Shows a one-time intro panel in the Tutorial and in Level1, Level2, Level3 and Level25. While it
 * is up, InGameGUI.GUIActive is false, hiding the play screen and the no-build overlay; the
 * closing button sets Okay and turns GUIActive back on. Okay is never cleared here, so within one
 * instance the panel shows only once. The tutorial has two pages, stepped by menuState.
 */
using UnityEngine;

public class LevelText : MonoBehaviour {
	
	private bool Okay;
	
	private int menuState;

	void OnGUI () {
		// Sets the shared label size to 28 for the panel text; after dismissal, the else branch
		// puts it back to 36, the size InGameGUI also uses.
		if(!Okay){
			GUI.skin.label.fontSize=28;
		if(Application.loadedLevelName=="Tutorial"){
				
			// Set on every frame the panel shows, so InGameGUI stays hidden even after its own
			// Start sets GUIActive true.
			InGameGUI.GUIActive = false;
			
			DrawQuad(new Rect(10, 10, Screen.width-20, Screen.height-20), new Color(0f, 0f, 0f, 0.8f), "Tutorial: How do I play?");
			
			// Page 0 lists the controls; its button sets menuState 1, and the check below then
			// draws page 1 in that same frame.
			if(menuState == 0){
				GUI.Label(new Rect(30, 100, Screen.width-60, Screen.height-100), 
				"\t\tWelcome to the game! \n" +
				"There are some basic controls you should know before playing:\n" + 
				"Left Click: Pick up and place objects.\n" +
				"Mouse Wheel: Rotate objects you are holding.\n" +
				"Right Click: Delete objects.\n\n" +
				"Start Button: Click and watch to see if you solved the level.\n" +
				"Stop Button: Go back to before you pressed start.\n" +
				"Reset Button: Completely restart the level.\n" +
				"Level Select Button: Go to other levels."); 
			
				
				if(GUI.Button(new Rect(Screen.width/2-100, Screen.height-150, 200, 40), "Okay")){
					menuState = 1;
				}
				
			}

			
			if(menuState == 1){
				GUI.Label(new Rect(30, 100, Screen.width-60, Screen.height-100), 
					"\t\tYou'll get some new objects to play with in later levels.\n\n" +
					"For now, you get the plank, the big plank and the bowling ball.\n" +
					"Only big planks will stay when you place them, the others are free to move around the level.\n\n" +
					"Bowling balls can't be placed outside of the green zone.\n" +
					"Nothing can be placed in the dark zone.\n\n" +
					"To win the level, you need to get the number of balls marked on the goal in the goal at the same time.");
								
				
				if(GUI.Button(new Rect(Screen.width/2-100, Screen.height-150, 200, 40), "Let me play already!"))
				{
					Okay = true;
					menuState = 0;
					InGameGUI.GUIActive = true;
						
				}
			}
		

		}
		
		// Each scene check is separate and matches at most one name; the single-page panels differ
		// only in title and text and are dismissed directly by their button.
		if(Application.loadedLevelName=="Level1"){
			InGameGUI.GUIActive = false;
			DrawQuad(new Rect(10, 10, Screen.width-20, Screen.height-20), new Color(0f, 0f, 0f, 0.8f), "Level 1: Springs");
			
				GUI.Label(new Rect(30, 100, Screen.width-60, Screen.height-100), 
				"\t\tLevel 1 features springs. \n\n" +
				"When a ball or plank touches a spring, it will fling them away in whatever direction the spring is pointing. \n\n" +
				"Be careful! \n\n" +
				"Springs will only push things once, then they have to be reset!"); 
			
				
				if(GUI.Button(new Rect(Screen.width/2-100, Screen.height-150, 200, 40), "Okay")){
				Okay = true;
				InGameGUI.GUIActive = true;
			}
		}
		
		if(Application.loadedLevelName=="Level3"){
			InGameGUI.GUIActive = false;
			DrawQuad(new Rect(10, 10, Screen.width-20, Screen.height-20), new Color(0f, 0f, 0f, 0.8f), "Level 3: Bolts");
			
				GUI.Label(new Rect(30, 100, Screen.width-60, Screen.height-100), 
				"\t\tLevel 3 features Bolts. \n\n" +
				"Bolts can be placed on planks and bowling balls. \n\n" +
				"When a Bolt is placed on an object, the object will rotate around it. \n\n" +
				"If you move or delete the object, the bolt will be returned to your inventory."); 
			
				
				if(GUI.Button(new Rect(Screen.width/2-100, Screen.height-150, 200, 40), "Okay")){
				Okay = true;
				InGameGUI.GUIActive = true;
			}
		}
		
		if(Application.loadedLevelName=="Level2"){
			InGameGUI.GUIActive = false;
			DrawQuad(new Rect(10, 10, Screen.width-20, Screen.height-20), new Color(0f, 0f, 0f, 0.8f), "Level 2: Magnets");
			
				GUI.Label(new Rect(30, 100, Screen.width-60, Screen.height-100), 
				"\t\tLevel 2 features Magnets. \n\n" +
				"When a plank or bowling ball gets too close to a magnet, it pulls them towards it.\n\n" +
				"These magnets are pretty strong, but if you hit what they are holding hard enough, maybe you can knock it free!"); 
			
				
				if(GUI.Button(new Rect(Screen.width/2-100, Screen.height-150, 200, 40), "Okay")){
				Okay = true;
				InGameGUI.GUIActive = true;
			}
		}
		
		if(Application.loadedLevelName=="Level25"){
			InGameGUI.GUIActive = false;
			DrawQuad(new Rect(10, 10, Screen.width-20, Screen.height-20), new Color(0f, 0f, 0f, 0.8f), "Level 25: Null Potato");
			
				GUI.Label(new Rect(30, 100, Screen.width-60, Screen.height-100), 
				"\t\tCongrats on reaching Level 25! \n\n" +
				"Since you've beaten so many levels (and definitely didn't skip to this one), we're giving you a FREE level!\n\n" +
				"What's that mean? It means you get a BAZILLION parts (That's like 30, right? Yeah. 30) to make whatever crazy contraption you can think of!\n\n" +
				"Enjoy!"); 
			
				
				if(GUI.Button(new Rect(Screen.width/2-100, Screen.height-150, 200, 40), "Okay")){
				Okay = true;
				InGameGUI.GUIActive = true;
			}
		}
		
		
		}
		else{
			// Runs on every frame after dismissal, so the label size keeps returning to 36.
			GUI.skin.label.fontSize = 36;
		}
	}
	
	/// <summary>
	/// Draws a box filled with a fresh one-pixel texture of the given color and destroys the
	/// texture after the box call.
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
