/*
 * Each frame, SmoothDamp eases this object's x toward the target's x over about smoothTime
 * seconds, leaving y and z alone; velocity.x carries the damping state between frames.
 */
using UnityEngine;

public class SmoothFollow2DCS : MonoBehaviour
{
	
	
	public Transform target;
	public float smoothTime = 0.3f;
	Transform thisTransform;
	
	public Vector2 velocity;
		
	
	
	void Start () // Use this for initialization
	{
		thisTransform = transform;
	}
	
	
	void Update ()
	{
	
		float newPositionX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		
		thisTransform.position = new Vector3(newPositionX, thisTransform.position.y, thisTransform.position.z);
		
	
	}
	
	
}
