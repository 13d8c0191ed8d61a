/*
 * Drives a 2D player each frame from keyboard input. Update counts down the spike, speed and star
 * timers, then fires on C while the star power-up is on. It sets horizontal velocity, slowing it
 * while airborne, and triggers Death once Health reaches zero. It then flips the sprite, handles a
 * variable-height jump and the X attack, and last raycasts for ground. Because grounded is
 * computed at the end of Update, movement and jump checks use the previous frame's value. Death
 * and Respawn toggle dead, canmove and the end screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerLogic : MonoBehaviour
{
    //movement related
    public int Health = 100;
    public float movementspeedAdd;
    public float maxMoveSpeed = 5f;
    public float jumpForce = 10f;
    public float maxJumpHeight = 3f;
    public float minJumpHeight = 1f;
    public float groundCheckDistance = 0.1f;
    public float maxJumpForce = 20f;
    public float maxJumpTime = 0.5f;
    private Rigidbody2D rb;
    private float jumpStartTime;

    //animations
    private Animator playeranimator;

    //attacks
    public float speedBoostTimer = 4f;
    public float Attackboosttimer = 3f;
    public float spikeDamageTimer = 1.5f;
    public LayerMask enemyLayer;
    public GameObject collisionParticlePrefab;
    public float attackRange = 5f;
    public int damageAmount = 10;
    public GameObject attackpoint;
    public GameObject atackpoint;

    public bool damgedbyspikes;

    //other game functions
    public GameObject Healthbar;
    public GameObject endscreenpupup;
    public GameObject Winscreen;
    public GameObject spawnlocation;
    public GameObject Playerspawnlocation;
    public bool dead;
    public Transform groundCheck1;
    public Transform groundCheck2;
    public bool grounded;
    public bool SpeedPowerUpActive;
    public bool starpowerupactive;

    /// <summary>
    /// Needs an Animator and Rigidbody2D on this object and an object tagged PlayerSpawn in the
    /// scene, or later calls fail.
    /// </summary>
    void Start()
    {
        playeranimator = gameObject.GetComponent<Animator>();
        Playerspawnlocation = GameObject.FindGameObjectWithTag("PlayerSpawn");
        gameObject.transform.position = Playerspawnlocation.transform.position;

        endscreenpupup.SetActive(false);
        Winscreen.SetActive(false);

        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
    }

    void Update()
    {
        // This flag is only cleared here. After 1.5 s it clears and the timer resets to a fixed
        // 1.5, whatever the Inspector value.
        if(damgedbyspikes)  //spike damage timer
        {
            spikeDamageTimer -= Time.deltaTime;

            if(spikeDamageTimer <= 0)
            {
                damgedbyspikes = false;
                spikeDamageTimer = 1.5f;
            }
        }

        if (Input.GetKeyDown(KeyCode.C) && starpowerupactive && !dead)
        {
            //attack with bullet
            FireBullet();
        }
            
        float hdirection = Input.GetAxis("Horizontal");

        // A zero axis keeps the last facing; the ParticlePrefab object is turned 180 degrees about
        // Y to face left.
        if (hdirection < 0)
        {
            isLookingRight = false;
            ParticlePrefab.transform.eulerAngles = new Vector3(0f, 180f, 0f);
        }
        else if (hdirection > 0)
        {
            isLookingRight = true;
            ParticlePrefab.transform.eulerAngles = Vector3.zero;
        }

        RaycastHit2D hit1;
        RaycastHit2D hit2;

        //movement speed control
        if (movementspeedAdd > 8)
        {
            movementspeedAdd = 8f;
        }

        // On expiry the bonus drops to 0 and the timer resets to a fixed 4 s.
        if (SpeedPowerUpActive) //speed power up timer
        {
            speedBoostTimer -= Time.deltaTime;

            if (speedBoostTimer <= 0)
            {
                movementspeedAdd = 0f;
                SpeedPowerUpActive = false;
                Debug.Log("Speed boost deactivated!");
                speedBoostTimer = 4f;
            }
        }
        if (starpowerupactive) //star power up time
        {
            Attackboosttimer -= Time.deltaTime;

            if (Attackboosttimer <= 0)
            {
                starpowerupactive = false;
                Debug.Log("special attack off");
                Attackboosttimer = 3f;
            }
        }
        
        // Health is pushed into the slider every frame.
        Healthbar.GetComponent<Slider>().value = Health;
        float horizontalInput = Input.GetAxis("Horizontal");

        // On ground, velocity uses the current maxMoveSpeed before it is reset to 2 + bonus, so
        // the Inspector value of 5 only lasts until the first grounded frame. For example, a bonus
        // of 3 gives 5.
        if (!dead) //controls guds movement, starts to slow down after a bit of time
        {
            if (grounded)//initial run
            {
                float moveSpeed = horizontalInput * maxMoveSpeed;
                rb.velocity = new Vector2(moveSpeed, rb.velocity.y);
                canmove = true;
                maxMoveSpeed = 2f + movementspeedAdd;
                timeNotGrounded = 0f;
            }
            else if (!grounded) //not on ground
            {
        
                timeNotGrounded += Time.deltaTime;
                // After maxAirTime seconds airborne, horizontal velocity is no longer set and
                // keeps its last value.
                if(timeNotGrounded >= maxAirTime)//start to slow down
                {
                    canmove = false;
                }
                

                if (canmove) 
                {
                    // Shrinks speed by half of itself per second of frame time, roughly
                    // exponential decay: from 5, about 3.0 remains after one second.
                    maxMoveSpeed -= (maxMoveSpeed * (0.5f)) * Time.deltaTime;
                    float moveSpeed = horizontalInput * maxMoveSpeed;
                    rb.velocity = new Vector2(moveSpeed, rb.velocity.y);
                }
            }
        }

        // Death runs on every frame while Health stays at or below zero.
        if(Health <= 0)//dying controll
        {
            Death();
            
        }

        // The sign of the x scale mirrors the sprite; the 1.5 by 1.8 size is fixed here.
        if (horizontalInput < 0) 
        {
            transform.localScale = new Vector3(-1.5f, 1.8f, 1);
            playeranimator.SetBool("Running", true);
        }
        else if (horizontalInput > 0)
        {
            transform.localScale = new Vector3(1.5f, 1.8f, 1);
            playeranimator.SetBool("Running", true);
        }
        else if (horizontalInput == 0)
        {
            playeranimator.SetBool("Running", false);
        }

        // grounded still holds the previous frame's raycast result at this point.
        if (Input.GetKeyDown(KeyCode.Space) && grounded && !dead) 
        {
            jumpStartTime = Time.time;
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
            playeranimator.SetTrigger("Jump");
        }

        // While Space is held, upward speed is lerped from jumpForce to maxJumpForce over
        // maxJumpTime. With 10, 20 and 0.5 s, holding for 0.25 s gives 15.
        if (Input.GetKey(KeyCode.Space) && !grounded && (Time.time - jumpStartTime) < maxJumpTime) {
            float jumpHold = Time.time - jumpStartTime;
            float jumpPower = Mathf.Lerp(jumpForce, maxJumpForce, jumpHold / maxJumpTime);
            rb.velocity = new Vector2(rb.velocity.x, jumpPower);
        }

        if (Input.GetKeyDown(KeyCode.X) && grounded && !dead)
        {
            Attack();
            rb.velocity = Vector2.zero;
        }

        // Each foot casts down only against the Ground layer; a hit from either foot counts, so
        // standing on an edge with one foot still grounds the player.
        hit1 = Physics2D.Raycast(groundCheck1.position, Vector2.down, groundCheckDistance, 1 << LayerMask.NameToLayer("Ground"));
        hit2 = Physics2D.Raycast(groundCheck2.position, Vector2.down, groundCheckDistance, 1 << LayerMask.NameToLayer("Ground"));
        grounded = hit1.collider != null || hit2.collider != null;

        

        // The debug rays show green when grounded and red in the air, in the Scene view only.
        if (grounded)
        {
            playeranimator.SetBool("falling", false);
            Debug.DrawRay(groundCheck1.position, Vector2.down * groundCheckDistance, Color.green);
            Debug.DrawRay(groundCheck2.position, Vector2.down * groundCheckDistance, Color.green);
            
        }
        else 
        {
            playeranimator.SetBool("falling", true);

            Debug.DrawRay(groundCheck1.position, Vector2.down * groundCheckDistance, Color.red);
            Debug.DrawRay(groundCheck2.position, Vector2.down * groundCheckDistance, Color.red);
        }
    }

    void Attack() 
    {
        playeranimator.SetTrigger("Attack1");

        rb.velocity = Vector2.zero;
    }

    /// <summary>
    /// Health is not clamped and may go negative; Update then calls Death.
    /// </summary>
    public void TakeDamage(int damageAmt)
    {
        Health -= damageAmt;
        playeranimator.SetTrigger("Hit");
    }

    public void Death() 
    {
        playeranimator.SetBool("Death", true);
        endscreenpupup.SetActive(true);
        canmove = false;
        dead = true;
    }

    /// <summary>
    /// Restores full Health, moves the player to the spawn found in Start and hides both screens.
    /// </summary>
    public void Respawn() 
    {
        canmove = true;
        dead = false;

        playeranimator.SetBool("Death", false);
        endscreenpupup.SetActive(false);

        Health = 100;
        tospawn();
        Winscreen.SetActive(false);
    }

    void MoveForward(float distance)
    {
        transform.Translate(Vector3.forward * distance);
    }

    /// <summary>
    /// Has an effect only in the air; on ground Update sets canmove back to true every frame.
    /// </summary>
    void stopmovement() 
    {
        if (!grounded) 
        {
            canmove = false;
        }
    }

    void startmovement() 
    {
        if (!grounded)
        {
            canmove = true;
        }
    }

    void tospawn()
    {
        gameObject.transform.position = Playerspawnlocation.transform.position;
    }

    public float bulletSpeed;
    public bool isLookingRight;
    public GameObject firePoint; 
    public GameObject projectilePrefab;
    /// <summary>
    /// Seconds spent airborne, reset to 0 on each grounded frame and compared with maxAirTime.
    /// </summary>
    private float timeNotGrounded;
    public bool canmove = true;
    public float maxAirTime = 2f;
    public GameObject ParticlePrefab;

    /// <summary>
    /// Spawns ParticlePrefab at the player's position, which needs a Rigidbody2D. It pushes the
    /// spawn with an impulse of bulletSpeed to the right or left by isLookingRight.
    /// </summary>
    void FireBullet() 
    {
        
        Rigidbody2D bullet = Instantiate(ParticlePrefab, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>();


        if (isLookingRight)
        {
            bullet.AddForce(Vector2.right * bulletSpeed, ForceMode2D.Impulse);
        }
        else 
        {
            bullet.AddForce(-Vector2.right * bulletSpeed, ForceMode2D.Impulse);
        }


    }
}
