/*
 * Main menu input: a left click on Play loads the "Fase" scene, and a click on Close quits the
 * application.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	public GUITexture Close;
	public GUITexture Play;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	if (Input.GetMouseButtonDown(0) && Play.HitTest(Input.mousePosition)){
	Application.LoadLevel("Fase");
	}
	if (Input.GetMouseButtonDown(0) && Close.HitTest(Input.mousePosition)){
	Application.Quit();
	}
	}
}
