/*
 * A projectile aimed once, at spawn, at the object tagged "Player". On touching that object it
 * removes itself and leaves an effect where it hit.
 */
using System;
using UnityEngine;

[Serializable]
public class AtaquesEspeciais : MonoBehaviour
{
	public Transform myTransform;
	public Transform Player;
	public GameObject Player1;
	public Vector3 destinationPosition;
	public float moveSpeed;
	public Vector3 loc;
	public GameObject effect;
	public int Gelovida = 3;
	
	public virtual void Start()
	{
	if (Player1 == null){
	Player1 = GameObject.FindGameObjectWithTag("Player");
	}
	destinationPosition = Player1.transform.position;
	// Velocity is set only here, so the shot flies straight to where the player stood at Start.
	// Normalizing makes moveSpeed the speed at any distance.
	rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed;
	}
	
	public virtual void Update()
	{
	Physics.IgnoreLayerCollision(14, 9, true);
	Physics.IgnoreLayerCollision(14, 15, true);
	Physics.IgnoreLayerCollision(14, 8, true);
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
	if (collision.gameObject.tag == "Player"){
	Destroy(gameObject);
	Instantiate(effect, transform.position, effect.transform.rotation);
	}
	}
}
