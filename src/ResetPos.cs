/*
 * Component with an empty FixedUpdate, so it adds no behavior.
 */
using UnityEngine;

public class ResetPos : MonoBehaviour {
	
	void FixedUpdate(){
	}
}
