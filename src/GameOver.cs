/*
 * Freezes game time while endGame is true and keeps it at normal speed otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class GameOver : MonoBehaviour
{
	public bool endGame;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	if (endGame == true){
	Time.timeScale = 0;
	} else {
	Time.timeScale = 1;
	}
	}
}
