/*
 * Keeps the screen awake, waits time seconds, then loads the "Menu" scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Loading : MonoBehaviour
{
	public float time;
	
	/// <summary>
	/// NeverSleep keeps the screen on.
	/// </summary>
	public virtual void Awake()
	{
	Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public virtual void Start()
	{
	StartCoroutine(Load());
	}
	
	public virtual void Update()
	{
	}
	
	public virtual IEnumerator Load()
	{
	// Started once from Start, so the load happens once, time seconds after the scene begins.
	yield return new WaitForSeconds(time);
	Application.LoadLevel("Menu");
	}
}
