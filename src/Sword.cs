/*
 * Handles a weapon trigger: each contact with an Enemy-tagged object raises a combo count saved in
 * PlayerPrefs, speeds up and damages that enemy, and pushes it away, while FixedUpdate reloads the
 * count each physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class Sword : MonoBehaviour
{
    public GameObject playr;

    public float moveSpeed;

    public int ComboHit;

    public float a;

    public LayerMask layer;

    public virtual void Start()
    {
        Physics.IgnoreLayerCollision(12, 14, true);
        Physics.IgnoreLayerCollision(12, 15, true);
    }

    public virtual void FixedUpdate()
    {
        // Reloading from PlayerPrefs makes the stored count, not this field, the value that holds
        // between hits.
        ComboHit = PlayerPrefs.GetInt("ComboHit");
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            ComboHit++;
            PlayerPrefs.SetInt("ComboHit", ComboHit);
            enemy Enemy = (enemy)collision.gameObject.GetComponent(typeof(enemy));
            Enemy.moveSpeed = Enemy.moveSpeed + 1;
            Enemy.inimigovida = Enemy.inimigovida - 1;
            Vector3 dir = (collision.transform.position - transform.position).normalized;
            // Velocity is replaced rather than added to: with moveSpeed 5 the enemy moves at speed
            // 5 straight away from the sword.
            Enemy.rigidbody.velocity = moveSpeed * dir;
            Debug.Log("Hit");
        }
    }

    public virtual void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, a);
    }

    public virtual void Main()
    {
    }
}
