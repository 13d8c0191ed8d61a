using UnityEngine;

public class Hitbox : MonoBehaviour
{
    public int damageAmount = 10;
    public float forceMagnitude = 2f;
    public GameObject ExplosionParticle; //particle prefab

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))// this will only happen to the enemy scripts and components 
        {
            // Spawned for every collider tagged Enemy, even if it has no EnemyHealth.
            Instantiate(ExplosionParticle, other.transform.position, transform.rotation); //the particle top play
            // Check if other is an enemy and apply damage
            EnemyHealth enemy = other.GetComponent<EnemyHealth>();
            EnemyMovement enemyM = other.GetComponent<EnemyMovement>();
            Rigidbody2D EnemyRigidbody2D = other.GetComponent<Rigidbody2D>();
            if (enemy != null)
            {
                // Calculate the direction of the force
                Vector2 forceDirection = other.transform.position - transform.position;
                forceDirection.Normalize();

                // Apply small repellent force to the enemy
                if (EnemyRigidbody2D != null)
                {
                    EnemyRigidbody2D.AddForce(forceDirection * forceMagnitude, ForceMode2D.Impulse);
                }
                enemy.TakeDamage(damageAmount);
                // An enemy without EnemyMovement, such as a floating one, has no hit pause.
                if (enemyM != null)
                {
                    enemyM.StartCoroutine(enemyM.justHit());
                }
            }

        }
    }
}
