using UnityEngine;

// The spear that Game3 makes from spearPrefabs: "Launch" throws it with the power set on the power panel
public class Spear : MonoBehaviour {
	
	const float MAX_SPEAR_HEIGHT = 4;		//as Game3: spear will hit obstacle
	const float MIN_SPEAR_HEIGHT = -0.4f;	//as Game3: spear hits the ground
	const float POWER = 25;					//speed for each unit of the marker's distance from the panel's centre
	const float GRAVITY = 9.8f;
	
	private SpearLaunchInfos launchInfos;
	private Vector3 velocity;
	private bool isFlying;
	
	void Launch()
	{
		launchInfos = new SpearLaunchInfos();
		launchInfos.xPower = SelectAnglePower.xPow;
		launchInfos.yPower = SelectAnglePower.yPow;
		velocity = new Vector3(launchInfos.xPower * POWER, launchInfos.yPower * POWER, 0);
		isFlying = true;
	}
	
	void FixedUpdate()
	{
		if(!isFlying)
			return;
		
		velocity.y -= GRAVITY * Time.deltaTime;
		transform.position += velocity * Time.deltaTime;
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg);	//point along the flight
		
		if(transform.position.y < MIN_SPEAR_HEIGHT || transform.position.y > MAX_SPEAR_HEIGHT)
		{
			isFlying = false;
			Camera.main.SendMessage("SpearMissed");
			Camera.main.SendMessage("SpearDone", 1);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!isFlying)
			return;
		
		Warrior warrior = other.GetComponent<Warrior>();
		if(warrior != null && warrior.fort != 0)
		{
			isFlying = false;
			Camera.main.SendMessage("SolderKilledFor", warrior.fort);
			warrior.fort = 0;	//speared: a blast does not kill it again
			other.gameObject.SetActive(false);
		}
		else if(other.name == "CannonBalls")
		{
			isFlying = false;
			Camera.main.SendMessage("HitCannonBalls");
		}
	}
}
