/*
 * Makes its object follow the object tagged "Player", found at Start. It copies that object's full
 * world position each frame and can also copy single components of its rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class ParentiadorSemY : MonoBehaviour
{
	public Transform target;
	public bool rot1;
	public bool rot11;
	public bool rot111;
	
	public virtual void Start()
	{
	target = GameObject.FindWithTag("Player").transform;
	}
	
	public virtual void Update()
	{
	// Each axis is read back and written in turn, so all three end up equal to the target's.
	Vector3 pos = gameObject.transform.position;
	pos.x = target.transform.position.x;
	gameObject.transform.position = pos;
	pos = gameObject.transform.position;
	pos.z = target.transform.position.z;
	gameObject.transform.position = pos;
	pos = gameObject.transform.position;
	pos.y = target.transform.position.y;
	gameObject.transform.position = pos;

	// These flags copy raw quaternion components x, y and z, not Euler angles. Even with all three
	// set, w is still this object's own.
	if (rot1 == true){
	Quaternion rot = gameObject.transform.rotation;
	rot.x = target.transform.rotation.x;
	gameObject.transform.rotation = rot;
	}
	if (rot11 == true){
	Quaternion rot = gameObject.transform.rotation;
	rot.y = target.transform.rotation.y;
	gameObject.transform.rotation = rot;
	}
	if (rot111 == true){
	Quaternion rot = gameObject.transform.rotation;
	rot.z = target.transform.rotation.z;
	gameObject.transform.rotation = rot;
	}
	}
}
