/*
 * Has only empty Start and Update methods, so it does nothing when run.
 */
using System;
using UnityEngine;

[Serializable]
public class Hid : MonoBehaviour
{
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
}
