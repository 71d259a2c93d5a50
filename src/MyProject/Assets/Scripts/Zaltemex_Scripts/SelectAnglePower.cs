using UnityEngine;

// Select Angle and Power of the Projectile
public class SelectAnglePower: MonoBehaviour
{
	public Camera camToUse;
	
	//these powers are used to fire the projectile
	public static float xPow=0f;
	public static float yPow=0f;

	private Transform myTransform;
	private Transform markerTransform;
	
	private const float maxDistance = 0.45f;
	
	
	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
		markerTransform = transform.Find ("Marker");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		//if mouse button is being clicked (or held), calculate distance between
		//graph and the RayCast location
		//if its within maxDistance, place the marker at the location pointed by RayCast
		//and calculate xPow and yPow from the marker
		
		if(Input.GetMouseButton(0))
		{
			Ray ray=camToUse.ScreenPointToRay (Input.mousePosition); // Grabbing Mouse Position
			//Building Ray cast from the cameras location till the clicked point
			
			RaycastHit hit; // Getting Collision Point
			if(Physics.Raycast(ray,out hit))// Checking that the Ray Intersects any Collider then trigger the Script
			{
				
				if (hit.collider.tag=="Game3_Panel") // Checking for the tag of the Collider Matches.
				{
					if (Vector3.Distance (myTransform.position, hit.point) <= maxDistance)	//Checking Collider does not exceed maximum distance.
					{
						markerTransform.position = hit.point; // Shifting marker to input position.
						xPow=markerTransform.localPosition.x;  // X power from the marker's local position.
						yPow=markerTransform.localPosition.y;  // Y power from the marker's local position.
					}
				}
			}
		}
	}
}
