using UnityEngine;

public class spikes : MonoBehaviour
{
    public int damage = 10;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            PlayerLogic player = collision.gameObject.GetComponent<PlayerLogic>();

            // The flag stops repeated spike damage; PlayerLogic clears it after spikeDamageTimer.
            if (player != null && !player.damgedbyspikes)
            {
                player.TakeDamage(damage);
                player.damgedbyspikes = true;
            }
        }
    }


}
