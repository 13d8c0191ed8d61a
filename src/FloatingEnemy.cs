using UnityEngine;

public class FloatingEnemy : MonoBehaviour
{
    // Floating behavior
    public float hoverHeight = 2f; // The height at which the fish appears to float
    public float hoverDistance = 5f; // The distance the fish hovers above the ground
    public LayerMask groundLayer; // The layer mask for the ground

    // Attack behavior
    public float attackRange = 5f; // The distance at which the fish will attack the player
    public float projectileSpeed = 2f; // The speed of the fish's projectile
    public GameObject projectilePrefab; // The prefab for the fish's projectile
    public Transform projectileSpawnPoint; // The transform where the projectile will be spawned

    // Animation
    private Animator animator;

    // Player detection
    public Transform player; // The transform of the player

    // Health and death
    private bool isDead;

    private bool isAttacking;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // isDead is only set by Die, after which the fish stops attacking.
        if (!isDead)
        {
            // Attack behavior
            Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, attackRange);
            foreach (Collider2D collider in colliders)
            {
                if (collider.CompareTag("Player"))
                {
                    
                    // The Attack trigger is set every frame the player is in range, while the shot
                    // below is limited by isAttacking.
                    animator.SetTrigger("Attack");
                    if(isAttacking == true) { break; }
                    isAttacking =true;
                    // At most one shot is pending; the shot follows the trigger by 1 second.
                    Invoke("SpawnProjectile", 1.0f);
                    
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Places the fish hoverHeight above the ground hit; on a miss hit.point is zero, so it snaps
    /// near the origin.
    /// </summary>
    private void Hover()
    {
        // Find the ground below the fish
        RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.down, hoverDistance, groundLayer);
        // Adjust the height of the fish based on the ground distance
        transform.position = hit.point + (Vector2.up * hoverHeight);
    }

    private void SpawnProjectile()
    {
        if (player != null && !isDead)
        {
            // Direction is taken when the shot fires, not when the attack began.
            Vector2 projectileDir = (player.position - projectileSpawnPoint.position).normalized;

            GameObject magic = Instantiate(projectilePrefab, projectileSpawnPoint.position, Quaternion.identity);
            Rigidbody2D projectileRb = magic.GetComponent<Rigidbody2D>();
            if (projectileRb != null)
            {
                // Projectiles without a Rigidbody2D are spawned but never moved here.
                projectileRb.velocity = projectileDir * projectileSpeed;
            }
            // Reset only when player is non-null and the fish lives, so a lost player leaves
            // isAttacking true and no more shots are queued.
            isAttacking = false;
        }
    }

    public void Die()
    {
        isDead = true;
    }
}
