/*
 * Handles the game-over buttons: a left click over Play loads the "Fase" scene, and a click over
 * Menu loads "Menu".
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverButtons : MonoBehaviour
{
	public GUITexture Play;
	public GUITexture Menu;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	if (Input.GetMouseButtonDown(0) && Play.HitTest(Input.mousePosition)){
	Application.LoadLevel("Fase");
	}
	if (Input.GetMouseButtonDown(0) && Menu.HitTest(Input.mousePosition)){
	Application.LoadLevel("Menu");
	}
	}
}
