using UnityEngine;

	public class SpearLaunchInfos
	{
		//power caught on the coloured markers
		public float xPower;
		public float yPower;
	}
