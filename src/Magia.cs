/*
 * Half a second after starting, turns collisions between layers 8 and 9 back on for the whole
 * physics scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Magia : MonoBehaviour
{
	
	public virtual void Start()
	{
	StartCoroutine(Ignore());
	}
	
	public virtual void Update()
	{
	}
	
	public virtual IEnumerator Ignore()
	{
	yield return new WaitForSeconds(0.5f);
	Physics.IgnoreLayerCollision(8, 9, false);
	}
}
