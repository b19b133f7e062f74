using UnityEngine;

/// <summary>
/// Hazard on a level: anything that collides with it fails the level, read by collider1.
/// </summary>
public class collisionDtection : MonoBehaviour {
	public static bool collisionDetect = false;
	
	void Start () {
		// A new or retried level starts clean
		collisionDetect = false;
	}
	
	void OnCollisionEnter(Collision c)
	{
		collisionDetect = true;
	}
}
