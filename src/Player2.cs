/*
 * Controls a player: J and L set a direction that stays until the other is pressed, holding Space
 * lengthens a jump, X attacks while grounded, and health drives a slider and the death popup.
 * Grounded comes from two short downward raycasts at the end of Update, so movement and jumping in
 * each frame use the previous frame's result. Respawn restores health, hides both popups and moves
 * back to the PlayerSpawn object found in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player2 : MonoBehaviour
{
    public int Health = 100;
    public float maxMoveSpeed = 5f;
    public float jumpForce = 10f;
    public float maxJumpHeight = 3f;
    public float minJumpHeight = 1f;
    public float groundCheckDistance = 0.1f;
    public Transform groundCheck1;
    public Transform groundCheck2;
    public bool grounded;

    private Rigidbody2D rb;
    private float jumpStartTime;
    public float maxJumpForce = 20f;
    public float maxJumpTime = 0.5f;

    private Animator playeranimator;
    public float attackRange = 5f; // The distance at which the player will attack the enemy
    public int damageAmount = 10;  // The amount of damage dealt by the player attack

     // The layer mask for the enemy
    public LayerMask enemyLayer;
    public bool canmove = true;
    public GameObject collisionParticlePrefab;
    public GameObject attackpoint;

    public GameObject atackpoint;
    public GameObject Healthbar;
    public GameObject endscreenpupup;
    public GameObject Winscreen;
    public GameObject spawnlocation;

    public GameObject Playerspawnlocation;
    /// <summary>
    /// Only ever set to -1 or 1 here, so the player stands still until the first J or L, and
    /// nothing in this class sets it back to 0.
    /// </summary>
    public float moveInput;
    public GameObject ParticlePrefab;

    // Start is called before the first frame update
    void Start()
    {
        playeranimator = this.gameObject.GetComponent<Animator>();
        Playerspawnlocation = GameObject.FindGameObjectWithTag("PlayerSpawn");
        this.gameObject.transform.position = Playerspawnlocation.transform.position;
        endscreenpupup.SetActive(false);
        Winscreen.SetActive(false);
        rb = GetComponent<Rigidbody2D>();

    }



    // Update is called once per frame
    void Update()
    {
        Healthbar.GetComponent<Slider>().value = Health;

        
        // Move left and right
        if(Input.GetKeyDown(KeyCode.J))
        {
            moveInput = -1f;
        }
        if(Input.GetKeyDown(KeyCode.L))
        {
            moveInput = 1f;
        }

        if (grounded == true)
        {
            var targetVelocity = moveInput * maxMoveSpeed;
            rb.velocity = new Vector2(targetVelocity, rb.velocity.y);
            canmove = true;
            // Landing resets the speed to 2, replacing the field's starting 5 after the first
            // grounded frame.
            maxMoveSpeed = 2f;
        }
        if (canmove == true)
        {
            // The canmove block also runs on the ground, so the speed decays every frame by half
            // its value per second: 2 drops to about 1.98 in one 60 fps frame and to near 1.2
            // after a second in the air.
            maxMoveSpeed -= ((maxMoveSpeed / 2) * Time.deltaTime);
            var targetVelocity = moveInput * maxMoveSpeed;
            rb.velocity = new Vector2(targetVelocity, rb.velocity.y);
        }
        // Death runs each frame while Health is 0 or less, keeping the popup up until Respawn sets
        // Health to 100.
        if(Health <= 0)
        {
            Death();
        }


        // Flip the player sprite based on the movement direction

        if (moveInput < 0)
        {
            // Facing is set by fixed scales, so any scale set in the editor is replaced on the
            // first move.
            transform.localScale = new Vector3(-1.5f, 1.8f, 1f);
            playeranimator.SetBool("Running", true);
        }
        else if (moveInput > 0)
        {
            transform.localScale = new Vector3(1.5f, 1.8f, 1f);
            playeranimator.SetBool("Running", true);
        }
        else if (moveInput == 0)
        {
            playeranimator.SetBool("Running", false);
        }
        // Jump logic
        if (Input.GetKeyDown(KeyCode.Space) && grounded)
        {
            jumpStartTime = Time.time;
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
            playeranimator.SetTrigger("Jump");
        }
        
        // For maxJumpTime after takeoff, holding Space raises the upward speed from jumpForce
        // toward maxJumpForce: held 0.25 s with the defaults gives Lerp(10, 20, 0.5) = 15.
        if (Input.GetKey(KeyCode.Space) && !grounded && Time.time - jumpStartTime < maxJumpTime)
        {
            var jumpHold = Time.time - jumpStartTime;
            var jumpPower = Mathf.Lerp(jumpForce, maxJumpForce, jumpHold / maxJumpTime);
            rb.velocity = new Vector2(rb.velocity.x, jumpPower);
        }



        if (Input.GetKeyDown(KeyCode.X) && grounded)
        {
            Attack();
            rb.velocity = Vector2.zero;
        }

        // 1 << layer index turns the Ground layer into a mask, so the rays hit only that layer.
        RaycastHit2D hit1 = Physics2D.Raycast(groundCheck1.position, Vector2.down, groundCheckDistance, 1 << LayerMask.NameToLayer("Ground"));
        RaycastHit2D hit2 = Physics2D.Raycast(groundCheck2.position, Vector2.down, groundCheckDistance, 1 << LayerMask.NameToLayer("Ground"));
        // Check if the player is grounded
        grounded = hit1.collider != null || hit2.collider != null;
        if (grounded == true)
        {
            playeranimator.SetBool("falling", false);
            Debug.DrawRay(groundCheck1.position, Vector2.down * groundCheckDistance, Color.green);
            Debug.DrawRay(groundCheck2.position, Vector2.down * groundCheckDistance, Color.green);
        }
        if(grounded !=true)
        {
            playeranimator.SetBool("falling", true);
            Debug.DrawRay(groundCheck1.position, Vector2.down * groundCheckDistance, Color.red);
            Debug.DrawRay(groundCheck2.position, Vector2.down * groundCheckDistance, Color.red);
        }
    }

    private void Attack()
    {
        playeranimator.SetTrigger("Attack1");
        rb.velocity = Vector2.zero;
    }

    public void TakeDamage(int damageAmt)
    {
        Health -= damageAmt;
        playeranimator.SetTrigger("Hit");
        Instantiate(ParticlePrefab, transform.position, Quaternion.identity);
    }
    public void Death()
    {
        playeranimator.SetBool("Death", true);
        endscreenpupup.SetActive(true);
    }

    public void Respawn()
    {
         // Clears the Death bool and the popups before moving to spawn; velocity is left as it
         // was.
         playeranimator.SetBool("Death", false);
         endscreenpupup.SetActive(false);
          Health = 100;
          tospawn();
        Winscreen.SetActive(false);
    }

    private void MoveForward(float distance)
    {
        transform.Translate(Vector3.forward * distance);
    }

    /// <summary>
    /// Animation event hooks; they only change canmove in the air, and landing sets it back
    /// to true.
    /// </summary>
    private void stopmovement()
    {
        if(grounded == false)
        { 
            canmove = false;
        }
    }
    private void startmovement()
    {
        if(grounded == false )
        {
            canmove = true;
        }
    }
    private void tospawn()
    {
        // Uses the spawn object found by tag in Start, so it needs Start to have run.
        this.gameObject.transform.position = Playerspawnlocation.transform.position;
    }
}
