/*
 * Drives a cutoff-shader bar from an energy value, read each frame from the player's Shining1
 * component when ps is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class bar : MonoBehaviour
{
    public float energia;

    public GameObject p1;

    public int ps;

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void Update()
    {
        // The player is looked up only while the reference is null, then the cached one is reused.
        if (p1 == null) p1 = GameObject.FindGameObjectWithTag("Player");
        float camWidth = Camera.main.orthographicSize * 2 * Screen.width / Screen.height;
        transform.localScale = new Vector3(camWidth / p1.transform.position.x, camWidth / p1.transform.position.y, camWidth / p1.transform.position.z);
        if (ps == 1)
        {
            Shining1 shining = (Shining1)p1.GetComponent(typeof(Shining1));
            energia = shining.energia;
        }

        // Maps energia 0 to 100 onto _Cutoff 1 to 0; e.g. energia 75 gives 0.25.
        float cutoff = 1 - (energia / 100);
        gameObject.renderer.material.SetFloat("_Cutoff", cutoff);
    }

    public virtual void Main()
    {
    }
}
