/*
 * Drives a player character that walks across a horizontal plane toward the clicked screen point
 * and strikes enemies by running into them, or shows a sword object once stopped in SwordMode.
 * Collisions with the magic clones set status flags, and those flags slow, freeze or block the
 * player until the DesativEfeitos coroutine clears them. Update runs the effects, sword timer,
 * health, energy, animation and click handling in that order. FixedUpdate reloads ComboHit from
 * PlayerPrefs and clamps the position, and OnCollisionEnter increments ComboHit and saves it back.
 * Awake must run first, because it takes the inspector value of vida as the health cap.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;




[System.Serializable]
public class Shining1 : MonoBehaviour
{
    /// <summary>
    /// Sets the plane height, the LookAt target and destinationDistance, while the movement step
    /// moves this object's own transform.
    /// </summary>
    public Transform myTransform;
    /// <summary>
    /// Refreshed after the movement step, so each frame's move test uses the previous frame's
    /// distance.
    /// </summary>
    public float destinationDistance;
    public Vector3 destinationPosition;
    /// <summary>
    /// Set to MaxMoveSpeed on click and zeroed on arrival, hits and paralysis. Above 1 plays the
    /// run animation and 0 allows idle. Values in between trigger neither.
    /// </summary>
    public float moveSpeed = 0.0f;
    public float MaxMoveSpeed;
    /// <summary>
    /// Click movement needs this to be true, and this class never assigns it.
    /// </summary>
    public bool grouded;
    /// <summary>
    /// While true, clicks are ignored entirely.
    /// </summary>
    public bool tocandoemGUIs;
    public Vector3 dir = Vector3.zero;
    /// <summary>
    /// Radius of the overlap sphere and of the selection gizmo.
    /// </summary>
    public int a;
    public LayerMask layer;
    /// <summary>
    /// Melee cooldown, separate from attacktimer. It counts down to exactly 0, and Ataqueperto
    /// starts only at 0.
    /// </summary>
    public float attackTimer = 0.0f;
    public float cooldown = 5.0f;
    public GameObject atktarget;
    public GameObject atk;
    public bool attack;
    public bool atkanim;
    public int vida;
    public GameObject SwordTrail;
    public int MaxVida;
    public float translateoanim;
    /// <summary>
    /// Mirrors the PlayerPrefs key "ComboHit". Any change made between physics steps is lost unless
    /// OnCollisionEnter saved it.
    /// </summary>
    public int ComboHit;
    public bool efeitoconfuso;
    public bool efeitoparalisado;
    public bool efeitocongelado;
    public bool efeitodormindo;
    public bool efeitoenvenenado;
    /// <summary>
    /// Cycle timer while paralysed: starts at 1, and once below 0.5 the player is held still. Below
    /// 0 it wraps back to 1, so movement is allowed and blocked in alternating half-seconds.
    /// </summary>
    public float paralieffect;
    public GameObject paralisadoeffect;
    /// <summary>
    /// Effect durations in seconds, read at indices 1 to 5, so the array needs at least six
    /// entries.
    /// </summary>
    public float[] tempefeito = new float[6];
    /// <summary>
    /// Special fires when this exceeds 99.9.
    /// </summary>
    public float energia;
    public bool energiaDiminuir;
    public GameObject aura;
    public GameObject slashspecial;
    public GameObject SwordObj;
    public bool SwordMode;
    public bool ativAtaque;
    /// <summary>
    /// Sword display timer, distinct from attackTimer. It is armed to cooldown on click.
    /// </summary>
    public float attacktimer;
    /// <summary>
    /// Guard that lets only one DesativEfeitos run at a time.
    /// </summary>
    public bool desativandoEfeitos;

    /// <summary>
    /// Both clips share animation layer 1, so CrossFade and Play between them replace each other.
    /// </summary>
    public virtual void Awake()
    {
        animation["Parado"].layer = 1;

        animation["Enfiada"].layer = 1;

        MaxVida = vida;
    }

    public virtual void Start()
    {
        SwordTrail.active = false;
        // Layers 11 and 12 never collide. Layers 11 and 8 start ignored, and the movement code
        // switches that pair on and off.
        Physics.IgnoreLayerCollision(11, 12, true);
        Physics.IgnoreLayerCollision(11, 8, true);
        translateoanim = 1;

    }

    /// <summary>
    /// Clamp bounds for FixedUpdate. Left at zero, they pin x and z to 0.
    /// </summary>
    public float xlimitp;
    public float xlimitn;
    public float zlimitp;
    public float zlimitn;

    /// <summary>
    /// Overwriting ComboHit here makes PlayerPrefs the single stored count.
    /// </summary>
    public virtual void FixedUpdate()
    {
        ComboHit = PlayerPrefs.GetInt("ComboHit");


            if (transform.position.x < xlimitn)
            {
                transform.position = new Vector3(xlimitn, transform.position.y, transform.position.z);
            }
            if (transform.position.x > xlimitp)
            {
                transform.position = new Vector3(xlimitp, transform.position.y, transform.position.z);
            }
            if (transform.position.z < zlimitn)
            {
            transform.position = new Vector3(transform.position.x, transform.position.y, zlimitn);
            }
            if (transform.position.z > zlimitp)
            {
            transform.position = new Vector3(transform.position.x, transform.position.y, zlimitp);
            }
            // Only upward drift is clamped, so y can still go below 0.
            if(transform.position.y > 0)
            {
            transform.position = new Vector3(transform.position.x, 0, transform.position.z);
            }

    }

    public AudioSource oudiosword;

    public AudioSource audioparalisado;

    public bool controlar;

    public virtual void Update()
    {
        // efeito confuso
        if (efeitoconfuso == true)
        {
            // A new DesativEfeitos coroutine starts on every frame the flag stays set; it ends at once
            // while another copy runs.
            StartCoroutine(DesativEfeitos());
        }

        // efeito paralisado
        if (efeitoparalisado == true)
        {
            StartCoroutine(DesativEfeitos());
            if (paralieffect > 0)
                paralieffect -= Time.deltaTime;
            // Example: at paralieffect 0.4, moveSpeed is forced to 0 and the sound starts if it is
            // not already playing.
            if (paralieffect < 0.5f)
            {
               if(!audioparalisado.isPlaying)
                  audioparalisado.Play(); 
                moveSpeed = 0;
            }
            if (paralieffect < 0)
                paralieffect = 1;
        }

        // efeito congelado
        if (efeitocongelado == true)
        {
            // Blocks clicks until DesativEfeitos restores controlar after the freeze time.
            controlar = false;
            StartCoroutine(DesativEfeitos());
        }

        // efeito sono
        if (efeitodormindo == true)
        {
            controlar = false;
            StartCoroutine(DesativEfeitos());
        }

        // efeito envenenado
        if (efeitoenvenenado == true)
        {
            // Reapplied every frame while poisoned and moving. For example, MaxMoveSpeed 10 gives 5.
            if (moveSpeed > 0) moveSpeed = MaxMoveSpeed / 2;
            StartCoroutine(DesativEfeitos());
        }

        // The sword runs only after arrival with the player stopped. For example, a cooldown of 5
        // keeps SwordObj shown for about 5 seconds of such frames.
        if (SwordMode && ativAtaque == true && destinationDistance < 1f && moveSpeed == 0)
        {

            if (attacktimer > 0)
            {
                if(!oudiosword.isPlaying)
                oudiosword.Play();
                SwordObj.active = true;
                attacktimer -= Time.deltaTime;
            }
            // Snapping to exactly 0 lets the equality test below end the attack.
            if (attacktimer < 0)
                attacktimer = 0;
            if(attacktimer == 0)
            {
                ativAtaque = false;
                SwordObj.active = false;
            }
        }



        // Vida
        if (vida > MaxVida)
            vida = MaxVida;

        if (vida < 0)
            vida = 0;

        // Destroy takes effect after this frame, so the rest of Update still runs.
        if (vida == 0)
            Destroy(gameObject);

        if (attack)
        {

            // Ataqueperto sets attackTimer to cooldown at once, so the coroutine is not restarted
            // on the next frame.
            if (attackTimer == 0)
                StartCoroutine(Ataqueperto());

            if (attackTimer > 0)
                attackTimer -= Time.deltaTime;

            if (attackTimer < 0)
                attackTimer = 0;

        }


        // animaçoes ataque

        

        if (atkanim) { animation.CrossFade("ShinningAnim1"); animation["ShinningAnim1"].speed = 2; }
        else { }

        




        // Special

        if (energia > 99.9f)
            Special();


        // Drains 10 energy per second, so going from 99.9 to 0 takes about 10 s, and stops at 0.
        if (energiaDiminuir == true)
            energia -= Time.deltaTime * 10;
        if (energia < 0)
        {
            energia = 0;
            energiaDiminuir = false;
        }


        //movimento

        if (moveSpeed > 1)
        {
            SwordTrail.active = true;
            translateoanim = 1;
            animation.Play("Enfiada");
            animation["Enfiada"].speed = 1;

        }


        // When stopped, translateoanim drains from 1. For example, after 1 second at rest the
        // character crossfades to Parado.
        if (moveSpeed == 0)
        {
            SwordTrail.active = false;
            translateoanim -= Time.deltaTime;
            if (translateoanim < 0 )
                translateoanim = 0;
            if(translateoanim == 0)
            {
            animation.CrossFade("Parado");
            animation["Parado"].speed = 1;
            }

        }

        // Pegar area do toque/click? / Só é utilizado o toque/click para pegar o ponto da projeção no chao 
        var targetPlane = new Plane(Vector3.up, myTransform.position);
        // With distance 0, hitPoint starts as the ray origin. targetPlane.Raycast replaces it only
        // on a click that hits the plane.
        float distance = 0;
            RaycastHit hit;
        // Camera.main needs a camera tagged MainCamera.
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 hitPoint = ray.GetPoint(distance);
        Quaternion targetRotation1 = Quaternion.LookRotation(hitPoint - transform.position);

        

        // Ataques de perto / Tocar nos inimigos para bater / por enquanto somente um inimigo por hit

        Collider[] cols = Physics.OverlapSphere(transform.position, a, layer);
        int i = 0;
        while (i < cols.Length)
        {
            Collider col = cols[i];
            if (col.tag == "Enemy")
            {

            }
            i++;
        }
        

        // se a distancia for grande, ele continua andando, caso seja pequena, nao anda mais.
        if (destinationDistance > 1f)
        {
            // Moves along the facing set by LookAt at click time.
            transform.position += transform.forward * (moveSpeed * Time.deltaTime);
            // Keeping the destination at the character's own height makes the distance horizontal.
            destinationPosition.y = transform.position.y;

        }

        // destinationDistance serve para calcular a distancia baseado na destination position. - ajuda para determinar det. coisas que 'dest.position' faz.
        destinationDistance = Vector3.Distance(destinationPosition, myTransform.position);
        
        // Without the sword, contact between layers 11 and 8 is enabled only within 2 units while
        // still moving. It is ignored again once stopped within 1 unit.
        if (!SwordMode)
        {
            if (destinationDistance < 1f)
            {
                moveSpeed = 0;
                Physics.IgnoreLayerCollision(11, 8, true);

            }
            if (destinationDistance < 2 && moveSpeed > 0)
                Physics.IgnoreLayerCollision(11, 8, false);


        }

        if (SwordMode)
        {
            if (destinationDistance < 1f)
                moveSpeed = 0;
            if (destinationDistance < 2 && moveSpeed > 0)
            {
            }
        }
        else if (destinationDistance > 3f)
        {

        }
        // Control & Ataques

        // função Click
        

        
        if (Input.GetMouseButtonDown(0) && tocandoemGUIs == false  && controlar == true)
        {
           

            if (SwordMode)
            {

               
                // Arms the sword, but it only appears once the player has arrived and stopped.
                attacktimer = cooldown;
                ativAtaque = true;
            }
            if (grouded == true)
            {
                moveSpeed = MaxMoveSpeed;
                Physics.IgnoreLayerCollision(9, 10, false); //Ignorar colisao do lastro da espada e  o corpo
                //comecar a mover
                
                if (efeitoconfuso == false)
                {
                    // The plane passes through myTransform at its height, so the hit point is
                    // level with the character.
                    if (targetPlane.Raycast(ray, out distance))
                    {
                        destinationPosition = ray.GetPoint(distance);
                        hitPoint = ray.GetPoint(distance);
                        targetRotation1 = Quaternion.LookRotation(hitPoint - transform.position);
                        myTransform.LookAt(hitPoint, transform.up);

                    }
                }
                if (efeitoconfuso == true)
                {

                    if (targetPlane.Raycast(ray, out distance))
                    {
                        // Confusion negates the hit point through the world origin. For example, a
                        // click at (3, 0, 4) sends the player toward (-3, y, -4).
                        destinationPosition = -ray.GetPoint(distance);
                        destinationPosition.y = transform.position.y;
                        hitPoint = -ray.GetPoint(distance);
                        targetRotation1 = Quaternion.LookRotation(hitPoint - transform.position);
                        myTransform.LookAt(new Vector3(hitPoint.x, transform.position.y, hitPoint.z), transform.up);
                   
                    }
                }


            }
        }
    }


    public virtual void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, a);
    }

    /// <summary>
    /// Ataque, Ataqueperto and Slash each set attackTimer to cooldown and hold atkanim long enough
    /// to drive the ShinningAnim1 crossfade in Update.
    /// </summary>
    public IEnumerator Ataque()
    {
        attackTimer = cooldown;
        atkanim = true;
        yield return new WaitForSeconds(1.0f);
        atkanim = false;

    }

    public IEnumerator Ataqueperto()
    {
        attackTimer = cooldown;
        atkanim = true;
        yield return new WaitForSeconds(0.5f);
        atkanim = false;

    }

    public IEnumerator Slash()
    {
        attackTimer = cooldown;
        atkanim = true;
        yield return new WaitForSeconds(0.5f);
        atkanim = false;

    }

    /// <summary>
    /// Waits 1 second, then launches the body forward at 100 units/s for half a second before
    /// stopping it.
    /// </summary>
    public IEnumerator Investida1()
    {
        attackTimer = cooldown;
        atkanim = true;
        yield return new WaitForSeconds(1.0f);
        rigidbody.velocity = transform.forward * 100;
        atkanim = false;
        yield return new WaitForSeconds(0.5f);
        rigidbody.velocity = Vector3.zero;
    }


    public IEnumerator Investida()
    {
        attackTimer = cooldown;

        yield return new WaitForSeconds(1.0f);

    }

    public IEnumerator SekiShi()
    {
        attackTimer = cooldown;

        yield return new WaitForSeconds(1.0f);
    }


    /// <summary>
    /// The waits run one after another in this order, and only one of these runs at a time. With
    /// confusion and paralysis both set, paralysis clears tempefeito[1] + tempefeito[2] seconds after
    /// start. Index 0 is not read.
    /// </summary>
    public IEnumerator DesativEfeitos()
    {
        if (desativandoEfeitos)
            yield break;
        desativandoEfeitos = true;
        if (efeitoconfuso == true)
        {
            yield return new WaitForSeconds(tempefeito[1]);
            efeitoconfuso = false;
        }
        if (efeitoparalisado == true)
        {
            yield return new WaitForSeconds(tempefeito[2]);
            efeitoparalisado = false;
            // Resetting to 1 leaves a fresh cycle ready for the next paralysis.
            paralieffect = 1;
        }
        if (efeitocongelado == true)
        {
            yield return new WaitForSeconds(tempefeito[3]);
            efeitocongelado = false;
            controlar = true;
        }
        if (efeitodormindo == true)
        {
            yield return new WaitForSeconds(tempefeito[4]);
            efeitodormindo = false;
            controlar = true;
        }
        if (efeitoenvenenado == true)
        {
            yield return new WaitForSeconds(tempefeito[5]);
            efeitoenvenenado = false;
        }
        desativandoEfeitos = false;
    
    }
    /// <summary>
    /// Matching is by exact object name, with Unity's "(Clone)" suffix for instantiated copies. A
    /// repeat hit only re-sets the flag and does not extend a running wait.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Magia1(Clone)")
        {
            efeitoconfuso = true;
        }

        if (collision.gameObject.name == "Magia2(Clone)")
        {
            efeitoparalisado = true;
            // Starting at 1 gives half a second of free movement before the first freeze.
            paralieffect = 1;
        }
        if (collision.gameObject.name == "Magia3(Clone)")
        {
            efeitocongelado = true;
        }

        if (collision.gameObject.name == "Magia4(Clone)")
        {
            efeitodormindo = true;
        }

        if (collision.gameObject.name == "Magia5(Clone)")
        {
            efeitoenvenenado = true;
        }

        if (collision.gameObject.name == "Ground")
        {

        }
        //aqui eh pra nao bater e empurrar no state background da espada
        if (SwordMode == false)
            if (collision.gameObject.tag == "Enemy" && moveSpeed > 0)
            {
                ComboHit += 1;
                PlayerPrefs.SetInt("ComboHit", ComboHit);
                var inimigo = (enemy)collision.gameObject.GetComponent(typeof(enemy));
                inimigo.moveSpeed += 1;
                inimigo.inimigovida -= 1;
                    
                    var dir = (collision.transform.position - transform.position).normalized;
                    // Knockback uses the player's current speed. For example, moveSpeed 20 sends
                    // the enemy away at 20 units/s.
                    inimigo.rigidbody.velocity = dir * moveSpeed;

                Debug.Log("Hit");
                rigidbody.velocity = Vector3.zero;

                // Stopping here ends the dash, so one dash lands at most one hit per contact.
                moveSpeed = 0;
                }
    }

        /// <summary>
        /// Resetting energy to exactly 99.9 fails the &gt; 99.9 test, so Special does not fire
        /// again. Energy then drains to 0.
        /// </summary>
        public virtual void Special()
    {
        energia = 99.9f;
        energiaDiminuir = true;
        Instantiate(aura, transform.position, transform.rotation);
        Instantiate(slashspecial, transform.position, transform.rotation);
    }

    public virtual void Main()
    {
    }
  
}
