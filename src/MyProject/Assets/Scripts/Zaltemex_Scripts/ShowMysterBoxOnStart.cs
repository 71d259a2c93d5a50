using System;
using UnityEngine;

[RequireComponent(typeof(tk2dTextMesh))]
public class ShowMysterBoxOnStart : MonoBehaviour
{
	
	//Shows the number of Mystery Boxes
	private tk2dTextMesh textMesh;
	
	// Use this for initialization
	void Start ()
	{
		//Assigns on the Mystery box number
		textMesh = this.GetComponent<tk2dTextMesh>();
		textMesh.text=String.Format("{0:00}",Game.MysteryBoxCount);
		textMesh.Commit();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	
}
