/*
 * Drives a patrolling enemy while the scene's modeManger is in play mode. It walks back and forth
 * in legs of moveDistanceThreshold, leaps at the player inside detectionRange, and inside
 * attackRange stops to face the player and, if ranged, fires a projectile every two seconds.
 * Timers run through Invoke: FinishWaiting ends a jump pause, resetattack clears the shot
 * cooldown, and Hitreset clears washit, which EnemyHealth sets on damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public float moveSpeed = 1f;
    public float moveDistance = 2f;
    public Transform attackPoint;
    public float attackRange = 2f;
    public Animator animator;
    /// <summary>
    /// Start of the current patrol leg; the leg length is measured from here along direction.
    /// </summary>
    public Vector3 initialPosition;
    public float fmoveSpeed = 2f;
    public float moveDistanceThreshold = 5f;
    public Vector3 direction = Vector3.right;
    public bool attacking = false;
    public bool movingRight = true;
    public bool moving = true;
    public float jumpForce = 10f;
    public float detectionRange = 5f;
    public float waitTime = 3f;
    public bool canjumpattck = true;

    public float projectileSpeed = 10f;
    public float groundCheckDistance = 0.1f;
    public bool isJumping = false;
    public bool isWaiting = false;

    private Vector3 originalPosition;
    public bool inattackrange;
    public bool meleeAttacker;
    public bool RangedAttacker;
    public GameObject projectilePrefab;
    /// <summary>
    /// True from a shot until resetattack runs two seconds later.
    /// </summary>
    public bool Attackcooldown;
    public bool washit;
    public GameObject playmode;
    public Transform groundCheck1;
    public Transform player;



    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        initialPosition = transform.position;
        playmode = GameObject.FindGameObjectWithTag("ModeManger");
    }
    // Update is called once per frame
    void Update()
    {
        if (playmode.GetComponent<modeManger>().PlayMode == true)
        {
            // A jump needs the pause from the last one to be over; canjumpattck gates only the
            // jump itself, so the log still prints when it is false.
            if (!isWaiting && player != null && Vector3.Distance(transform.position, player.transform.position) <= detectionRange && !isJumping)
            {
                Debug.Log("Jump");
                if (canjumpattck == true)
                {
                    Jump();
                }
            }
            if (moving == true)
            {
                animator.SetBool("Running", true);

                // Inside attackRange the enemy does not walk: the branch returns before the patrol
                // step and the leg check.
                if (Vector2.Distance(transform.position, player.position) <= attackRange)
                {
                    animator.SetBool("Attacking", true);
                    if (RangedAttacker == true)
                    {
                        if (Attackcooldown == false)
                        {
                            if (washit == false)
                            {
                                GameObject bullet = Instantiate(projectilePrefab, transform.position, Quaternion.identity);
                                Vector3 direction = (player.position - transform.position).normalized;
                                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                                bullet.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                                Attackcooldown = true;
                                Invoke("resetattack", 2f);
                            }
                            // Each frame spent here while washit holds queues another Hitreset;
                            // the first to run clears the flag and shots resume.
                            if (washit == true)
                            {
                                Invoke("Hitreset", 2f);
                            }
                           
                        }
                    }
                    if (player.position.x > transform.position.x)
                    {
                        Flip(true);
                    }
                    else if (player.position.x < transform.position.x)
                    {
                        Flip(false);
                    }
                    return;
                }
                else
                {
                    animator.SetBool("Attacking", false);

                    if (movingRight)
                    {
                        transform.Translate(Vector2.right * moveSpeed * Time.deltaTime);
                        Flip(true);
                    }
                    else
                    {
                        transform.Translate(Vector2.left * moveSpeed * Time.deltaTime);
                        Flip(false);
                    }
                }
            }
            // Displacement projected on direction, positive while the enemy moves the way
            // direction points: leaving x=0 heading right, at x=5.2 this gives 5.2, over the
            // threshold of 5, so it turns.
            float distanceMoved = Vector3.Dot(transform.position - initialPosition, direction);

            if (distanceMoved >= moveDistanceThreshold)
            {
                // Reverse direction
                if (movingRight == true)
                {
                    movingRight = false;
                    // Leaving a rightward leg makes direction point left, so the next leg's dot
                    // product grows as the enemy walks left; the return leg sets it back to right
                    // explicitly.
                    direction = -direction;
                }
                else if (movingRight == false)
                {
                    movingRight = true;
                    direction = Vector3.right;
                }
                Debug.Log("distance was moved");

                // Update the initial position for the next cycle
                initialPosition = transform.position;
            }
        }
    }
    /// <summary>
    /// Keeps the size of scale.x and sets only its sign, so repeated calls are harmless: -2 with
    /// faceRight gives 2.
    /// </summary>
    void Flip(bool faceRight)
    {
        Vector3 scale = transform.localScale;
        scale.x = faceRight ? Mathf.Abs(scale.x) : -Mathf.Abs(scale.x);
        transform.localScale = scale;
    }
    /// <summary>
    /// Started by Hitbox after damage; three seconds later walking resumes, and washit is cleared
    /// two seconds after that.
    /// </summary>
    public IEnumerator justHit()
    {
        yield return new WaitForSeconds(3f);
        moving = true;
        Invoke("Hitreset", 2f);
    }

    /// <summary>
    /// Clearing moving skips the walking and attacking block until FinishWaiting runs; isWaiting
    /// blocks another jump for waitTime seconds.
    /// </summary>
    private void Jump()
    {
        moving = false;
        isJumping = true;
        animator.SetTrigger("JUMP");

        Vector2 jumpDirection = (player.transform.position - transform.position);

        // Apply the jump force (assuming you're using a Rigidbody2D):
        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, jumpForce);

        // Apply the jump direction force (assuming you're using a Rigidbody2D):
        if (player.position.x > transform.position.x)
        {
            // transform.right follows rotation, not the sign of the x scale, so the side is chosen
            // from the player's x and a 0.5 impulse is pushed that way on top of the jumpForce
            // upward velocity.
            this.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * .5f, ForceMode2D.Impulse);
        }
        else if (player.position.x < transform.position.x)
        {
            this.gameObject.GetComponent<Rigidbody2D>().AddForce(-transform.right * .5f, ForceMode2D.Impulse);
        }
        isWaiting = true;
        Invoke("FinishWaiting", waitTime);
    }

    void FinishWaiting()
    {
        isJumping = false;
        isWaiting = false;
        moving = true;
    }
    void resetattack() { Attackcooldown = false; }
    void Hitreset() { washit = false;  } 

    void OnDrawGizmosSelected()
    {
        // Draw the detection range in the Scene view for visualization
        Gizmos.color = Color.red;
        // The first sphere takes the red set just above; the later colour choice applies only to
        // the second sphere drawn at the same place.
        Gizmos.DrawWireSphere(transform.position, detectionRange);

        // Draw a line to the player's position if the player is within range
        if (player != null && Vector3.Distance(transform.position, player.transform.position) <= detectionRange)
        {
            Gizmos.color = Color.green;
        }
        else
        {
            Gizmos.color = Color.red;
        }

        Gizmos.DrawWireSphere(transform.position, detectionRange);
    }

    /// <summary>
    /// Unlike Flip, negates the x scale on every call, so two calls restore the facing.
    /// </summary>
    public void Flip1()
    {
        Vector3 currentScale = transform.localScale;
        currentScale.x *= -1;
        transform.localScale = currentScale;
    }

    public void attack()
    {
        animator.SetTrigger("Attack");
    }
}
