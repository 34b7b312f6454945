/*
 * Destroys its own object tempopradestruir seconds after its first Update. Later frames start
 * further waits, but the first one to finish ends it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DESTROYobjectsTime : MonoBehaviour
{
	public float tempopradestruir;
	
	public virtual void Update()
	{
	StartCoroutine(Tempodestroir());
	}
	
	public virtual IEnumerator Tempodestroir()
	{
	yield return new WaitForSeconds(tempopradestruir);
	Destroy(gameObject);
	}
}
