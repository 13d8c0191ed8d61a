/*
 * When this trigger touches an Enemy-tagged collider, it spawns an explosion, damages that enemy
 * through EnemyHealth, then destroys itself, so it hits once.
 */
using UnityEngine;

public class SpecialAttack : MonoBehaviour
{
    public GameObject ExplosionParticle;
    public int damage = 1;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy"))
        { 
            Instantiate(ExplosionParticle, transform.position, transform.rotation);

            collision.GetComponent<EnemyHealth>().TakeDamage(damage);

            Destroy(gameObject);

        }
    }
}
