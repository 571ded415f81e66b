/*
 * Projects this marker and NoBuildMarkerB into screen space on every GUI frame and stores the
 * corners in nmA and nmB for ZoneControl. In edit mode it also shades the rectangle between them.
 */
using UnityEngine;

public class NoBuild : MonoBehaviour {
    
    public static Vector3 nmA;
	public static Vector3 nmB;
	
	public Camera cam;
	
	void Start(){
		cam = Camera.main;
	}
	
	void OnGUI () {
		if(InGameGUI.GUIActive){
			// World y is negated before projection, and the result is used as a GUI rect, whose y
			// grows downward.
			nmA = new Vector3(this.transform.position.x, 0-this.transform.position.y, 10);
			nmA = cam.WorldToScreenPoint(nmA);
		
		
			GameObject nmBP = GameObject.Find("NoBuildMarkerB");
			nmB = new Vector3(nmBP.transform.position.x, 0-nmBP.transform.position.y, 10);
			nmB = cam.WorldToScreenPoint(nmB);
			
			if(InGameGUI.Kinem == true){
				DrawQuad(new Rect(nmA.x, nmA.y, nmB.x-nmA.x, nmB.y-nmA.y), new Color(0f, 0f, 0f, 0.5f), string.Empty);
			}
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
