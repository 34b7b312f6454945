using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SapwnMagias : MonoBehaviour
{
	public Transform[] spawnPoints;
	public GameObject[] enemyPrefabs;
	public int amountEnemies = 20;
	public float yieldTimeMin;
	public float yieldTimeMax;
	public int inimigosmortos;
	public Transform Mira;
	public GameObject[] enemies;
	public int ac;
	public bool Spawnbool;
	public bool spawnando;
	
	public virtual void Start()
	{
	}
	
	public virtual void Awake()
	{
	}
	
	public virtual void Update()
	{
	// i ends equal to the number of objects tagged "Magia", so i == 0 means none are left.
	enemies = GameObject.FindGameObjectsWithTag("Magia");
	int i;
	for (i = 0; i < enemies.Length; i++){
	ac = i;
	if (i == 0){
	// Runs only when index 0 exists, so the flag is set while a wave is still alive and then waits
	// for the scene to empty.
	Spawnbool = true;
	}
	}
	if (Spawnbool && i == 0 && !spawnando){
	// A new wave starts only once the flag is set, no "Magia" object is left and the last wave is
	// all spawned; the flag is cleared so this runs once per empty scene.
	StartCoroutine(Spawn());
	Spawnbool = false;
	Debug.Log("IIIIIIIIIINNNNNNNNNNNNNNVVVVVVk");
	}
	}
	
	public virtual IEnumerator Spawn()
	{
	Spawnbool = false;
	spawnando = true;
	for (int i = 0; i < amountEnemies; i++){
	// The wait comes before each spawn, so even the first enemy arrives after a random delay.
	yield return new WaitForSeconds(UnityEngine.Random.Range(yieldTimeMin, yieldTimeMax));
	GameObject enemy = enemyPrefabs[UnityEngine.Random.Range(0, enemyPrefabs.Length)];
	Transform spawnPoint = spawnPoints[UnityEngine.Random.Range(0, spawnPoints.Length)];
	// Every enemy spawns with Mira's rotation, whichever spawn point is picked.
	Instantiate(enemy, spawnPoint.position, Mira.rotation);
	}
	spawnando = false;
	}
}
