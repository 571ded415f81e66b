/*
 * Decides whether a held object may be placed by comparing its screen position with the zone
 * rectangles that NoBuild and BallZone publish. A Ghost_Ball clone must lie wholly inside the ball
 * zone; anything else is blocked only when wholly inside the no-build zone. The corners are copied
 * once in Start, so later zone moves are not seen.
 */
using UnityEngine;

public class ZoneControl : MonoBehaviour {

	/// <summary>
	/// Static, so every instance writes the same flag.
	/// </summary>
	public static bool placeable = true;
	
	public Camera cam;
	public bool ball;
	
	private float Nax;
	private float Nay;
	private float Nbx;
	private float Nby;
	
	private float Bax;
	private float Bay;
	private float Bbx;
	private float Bby;
	
	private float sizeX;
	private float sizeY;
	
	private float posX;
	private float posY;
	
	void Start () 
	{
		cam = Camera.main;
		
		Nax = NoBuild.nmA.x;
		Nay = NoBuild.nmA.y;
		Nbx = NoBuild.nmB.x;
		Nby = NoBuild.nmB.y;
		
		Bax = BallZone.nmA.x;
		Bay = BallZone.nmA.y;
		Bbx = BallZone.nmB.x;
		Bby = BallZone.nmB.y;
		
		sizeX = transform.renderer.bounds.extents.x;
		sizeY = transform.renderer.bounds.extents.y;
		
		if(transform.name == "Ghost_Ball(Clone)")
		{
			ball = true;
		}
	}
	
	void FixedUpdate()
	{
		posX = cam.WorldToScreenPoint(this.transform.position).x;
		posY = Screen.height - cam.WorldToScreenPoint(this.transform.position).y;
		
		if(ball)
		{
			if(posX - sizeX < Bax || 
				posX + sizeX > Bbx || 
				posY - sizeY < Bay ||
				posY + sizeY > Bby)
			{
				placeable = false;
			}
			else
			{
				placeable = true;
			}
		}
		else
		{
			if(posX + sizeX < Nbx && 
				posX - sizeX > Nax && 
				posY + sizeY < Nby &&
				posY - sizeY > Nay)
			{
				placeable = false;
			}
			else
			{
				placeable = true;
			}
		}
	}
	
}
