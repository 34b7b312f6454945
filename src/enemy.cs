/*
 * Drives an enemy that aims at the object tagged "Atena" every frame, loses health from attack
 * collisions and dies once health reaches zero. Update clamps health, starts Morrer a single time
 * through the morrendo flag, caps moveSpeed and re-aims. Morrer waits half a second, spawns energy
 * drops, a random coin prefab and an explosion, adds one to the stored kill count, then destroys
 * the enemy. Start switches off collisions between layers 8 and 9, and Ignore switches them back
 * on 0.1 s later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class enemy : MonoBehaviour
{
	public int inimigovida;

	public GameObject explosao;

	public Transform Player;

	public GameObject Playerr;

	public Transform myTransform;

	public float destinationDistance;

	public Vector3 destinationPosition;

	public float moveSpeed;

	public float MaxSpeed;

	public float x;

	public float xx;

	public float z;

	public Vector3 loc;

	public bool ataque;

	public bool ball;

	public bool andardirAtena;

	public GameObject[] EspCoinPrefabs;

	public GameObject voceganhou;

	public int quantenergi;

	public int maxenergi;

	public int minenergi;

	public GameObject energiobj;

	public int inimigosmortos;

	public bool morrendo;

	public enemy()
	{
	}

	public virtual void Awake()
	{
		Playerr = GameObject.FindGameObjectWithTag("Player");
		voceganhou = GameObject.Find("voceganhou");
		StartCoroutine(active());
	}

	public virtual void Start()
	{
		// Integer Random.Range excludes its maximum, so minenergi 2 and maxenergi 5 give 2, 3 or 4
		// drops.
		quantenergi = UnityEngine.Random.Range(minenergi, maxenergi);
		Physics.IgnoreLayerCollision(8, 9, true);
		Physics.IgnoreLayerCollision(8, 8, true);
		StartCoroutine(Ignore());
		// destinationPosition still holds its inspector value here, because Update only sets it
		// after Start.
		rigidbody.velocity = (destinationPosition - transform.position).normalized * moveSpeed;
	}

	public virtual void Update()
	{
		// The stored kill count is reread each frame; Morrer rereads it too, so deaths in one frame all count.
		inimigosmortos = PlayerPrefs.GetInt("enemiesmortos");
		// A Special hit takes 10, so health 5 becomes -5; clamping it to 0 lets the equality test
		// below start the death.
		if (inimigovida < 0)
		{
			inimigovida = 0;
		}
		// morrendo stays true until the object is destroyed, so Morrer starts only once even
		// though health stays zero for half a second.
		if (inimigovida == 0 && !morrendo)
		{
			morrendo = true;
			StartCoroutine(Morrer());
			collider.enabled = true;
		}
		z = rigidbody.velocity.z;
		if (ball)
		{
			// While ball is true, the current direction is kept and the speed is reset to three
			// times moveSpeed each frame; ball is set by any collision and cleared only by atacar.
			Vector3 velocity = rigidbody.velocity.normalized * moveSpeed * 3;
			rigidbody.velocity = velocity;
		}
		if (moveSpeed > MaxSpeed)
		{
			moveSpeed = MaxSpeed;
		}
		Player = GameObject.FindGameObjectWithTag("Atena").transform;
		loc = Player.transform.position;
		// This is measured before destinationPosition is updated, so it uses the previous frame's
		// target.
		destinationDistance = Vector3.Distance(destinationPosition, myTransform.position);
		destinationPosition = loc;
		Vector3 lookPos = loc;
		Quaternion rotation = Quaternion.LookRotation(lookPos - transform.position);
		myTransform.rotation = rotation;
	}

	public virtual IEnumerator atacar()
	{
		ball = false;
		ataque = true;
		yield return new WaitForSeconds(1);
		ataque = false;
	}

	/// <summary>
	/// Unity runs this as a coroutine, so damage lands 0.3 s after the hit, and the checks after a
	/// damage branch also wait until then.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		Debug.Log("HITHIT");
		ball = true;
		if (collision.gameObject.tag == "Atena")
			Debug.Log("MMMMMMMMMMMMMMMMMMMMMMMMMMAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAATTTTTTTTTTTTTTTTTTTTTTTTOOOOOOOOOOOOOOOOOOUuuuuuuuuuuuuuuu");
		if (collision.gameObject.tag == "PlayerAttack")
		{
			Debug.Log("HiTou");
			yield return new WaitForSeconds(0.3f);
			inimigovida--;
			Hit();
		}
		if (collision.gameObject.tag == "Special")
		{
			Debug.Log("HiTou");
			yield return new WaitForSeconds(0.3f);
			inimigovida -= 10;
			Hit();
		}
		if (collision.gameObject.name == "GroundedUp")
		{
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, -30);
			Debug.Log("U");
		}
		if (collision.gameObject.name == "GroundedRight")
		{
			// The x and xx fields supply the new sideways speed for the right and left boundaries.
			rigidbody.velocity = new Vector3(x, 0, rigidbody.velocity.z + 10);
			Debug.Log("R");
		}
		if (collision.gameObject.name == "GroundedLeft")
		{
			rigidbody.velocity = new Vector3(xx, 0, rigidbody.velocity.z + 10);
			Debug.Log("L");
		}
		if (collision.gameObject.name == "GroundedDown")
		{
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, 30);
			Debug.Log("D");
		}
		if (collision.gameObject.name == "Ground")
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		if (collision.gameObject.tag == "DeadZone")
			Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		StartCoroutine(andardirecaoatena());
		StartCoroutine(Ignore());
		Debug.Log("PaSoU");
	}

	public virtual IEnumerator Ignore()
	{
		yield return new WaitForSeconds(0.1f);
		Physics.IgnoreLayerCollision(8, 9, false);
	}

	public virtual IEnumerator active()
	{
		yield return new WaitForSeconds(3);
	}

	public virtual void Hit()
	{
	}

	public virtual IEnumerator andardirecaoatena()
	{
		andardirAtena = true;
		yield return new WaitForSeconds(0.5f);
		andardirAtena = false;
	}

	public virtual void DropEnergi()
	{
		for (int i = 0; i < quantenergi; i++)
		{
			Instantiate(energiobj, transform.position, transform.rotation);
		}
	}

	public virtual IEnumerator Morrer()
	{
		yield return new WaitForSeconds(0.5f);
		DropEnergi();
		inimigosmortos = PlayerPrefs.GetInt("enemiesmortos") + 1;
		PlayerPrefs.SetInt("enemiesmortos", inimigosmortos);
		// The index is drawn from 0 to Length - 1.
		GameObject randomprefab = EspCoinPrefabs[UnityEngine.Random.Range(0, EspCoinPrefabs.Length)];
		Instantiate(randomprefab, transform.position, transform.rotation);
		Instantiate(explosao, transform.position, explosao.transform.rotation);
		Debug.Log("Nafaf");
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
