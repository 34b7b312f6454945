/*
 * Makes an energy pickup with a random uniform scale and orientation, launched forward at 6 units
 * per second. When it touches the player, it adds ten times its scale to Shining1.energia and
 * destroys itself.
 */
using UnityEngine;
using System;

[Serializable]
public class energia : MonoBehaviour
{
	public float tamanho;

	public float minT;

	public float maxT;

	public float ek;

	public energia()
	{
	}

	public virtual void Start()
	{
		Physics.IgnoreLayerCollision(15, 8, true);
		Physics.IgnoreLayerCollision(15, 15, true);
		tamanho = UnityEngine.Random.Range(minT, maxT);
		transform.localScale = new Vector3(tamanho, tamanho, tamanho);
		ek = tamanho;
		transform.rotation = UnityEngine.Random.rotation;
		rigidbody.velocity = transform.forward * 6;
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			Shining1 shining = (Shining1)collision.gameObject.GetComponent(typeof(Shining1));
			// A pickup scaled to 0.5 adds 5 energy.
			shining.energia += ek * 10;
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
