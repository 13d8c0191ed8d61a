using UnityEngine;

public class EnemyHitBox : MonoBehaviour
{
    public int damageAmount = 10;
    public float forceMagnitude = 2f;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            
            PlayerLogic playerLogic = other.GetComponent<PlayerLogic>();
            // The player's Rigidbody2D, which gets pushed away from the hitbox.
            Rigidbody2D playerRigidbody2D = other.GetComponent<Rigidbody2D>();
            if (playerLogic != null)
            {
                // Calculate the direction of the force
                Vector2 forceDirection = other.transform.position - transform.position;
                // If both positions coincide the vector stays zero and no push is applied.
                forceDirection.Normalize();

                // Apply small repellent force to the player
                playerLogic.TakeDamage(damageAmount);
                if (playerRigidbody2D != null)
                {
                    // Impulse adds force once; with magnitude 2 and mass 1 the player gains 2
                    // units/s away from the enemy.
                    playerRigidbody2D.AddForce(forceDirection * forceMagnitude, ForceMode2D.Impulse);
                }


            }
        }
    }
}
