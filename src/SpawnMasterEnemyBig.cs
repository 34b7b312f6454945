using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SpawnMasterEnemyBig : MonoBehaviour {

public int GameMode;

    public Transform[] spawnPoints;
    public GameObject[] enemyPrefabs;
	public GameObject[] enemyPrefabs2;
	public int amountEnemies = 20;
	public float yieldTimeMin;
	public float yieldTimeMax;
    public int inimigosmortos;
   

	public Transform Mira;

    public GameObject[] enemies;
	public GameObject[] enemiesBig;
    public int quantenemiBig;
    public int ac;
    public int ac2;
    public int aai = 0;
	public bool Spawnbool;
	public bool Spawnbool2;
	public bool spawnando;
	// Use this for initialization
	public virtual void Start () {
    }
	
	
	public virtual void Awake ()
    {
		Spawn1();
    }
	
	public virtual void FixedUpdate()
    {
		

        inimigosmortos = PlayerPrefs.GetInt("enemiesmortos");

        // The wave size is republished every physics step.
        PlayerPrefs.SetInt("QuantEnemies", amountEnemies);

        // Update reads this array, which is refreshed only in FixedUpdate.
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
    }

    // Update is called once per frame
    public virtual void Update ()
    {
			int i = 0;
			for (; i < enemies.Length; i++) 
			{
			ac = i;

			if(i == 0)
					Spawnbool = true;
		}
		 // After the loop i equals enemies.Length. A wave therefore starts only when no enemies
		 // are left after at least one had been seen, and the last wave is all spawned.
		 if (Spawnbool == true && i == 0 && !spawnando) 
		{
			StartCoroutine(Spawn());
			Spawnbool = false;
			Debug.Log("IIIIIIIIIINNNNNNNNNNNNNNVVVVVVk");
		}
		
		// If any Enemy-tagged object exists once its wave is all spawned, this object is deactivated,
		// which stops its Update.
		enemiesBig = GameObject.FindGameObjectsWithTag ("Enemy");
		
		for(int nd=0; nd < enemiesBig.Length; nd++)
			if(nd == 0 && !spawnando)
				gameObject.active = false;
		
		
    }
	
	

    /// <summary>
    /// Spawns amountEnemies enemies, each after a random delay between yieldTimeMin and
    /// yieldTimeMax. enemyPrefabs and spawnPoints must not be empty.
    /// </summary>
    public virtual IEnumerator Spawn ()
    {
			Spawnbool = false;
			spawnando = true;
            for (int i = 0; i < amountEnemies; i++)
            {
				yield return new WaitForSeconds (Random.Range (yieldTimeMin, yieldTimeMax));				
				// Select a random enemy and a random spawnpoint
				GameObject enemyPrefab = enemyPrefabs[Random.Range (0, enemyPrefabs.Length)];
				// The integer Random.Range excludes its maximum, so every index stays in range.
				Transform spawn = spawnPoints[Random.Range (0, spawnPoints.Length)];
                // Spawn a random enemy at a random spawnpoint
                Instantiate (enemyPrefab, spawn.position, Mira.rotation);
            }
			spawnando = false;

    }
	
	public virtual void Spawn1 ()
    {

    }
	
	public virtual void Main ()
    {
    }

}
