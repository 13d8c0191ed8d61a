using UnityEngine;

public class SpeedPowerUp : MonoBehaviour
{


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player")) // Ensure your player GameObject has the "Player" tag
        {
            Debug.Log("player touched");
            PlayerLogic player = other.GetComponent<PlayerLogic>();
            if (player != null)
            {
                player.SpeedPowerUpActive = true;
                // The bonus adds up, so two pickups give +4 speed.
                player.movementspeedAdd += 2f;
                Debug.Log("Player's speed increased by 2!");
                // Destroyed only once a PlayerLogic is found, so other Player-tagged objects leave
                // it in place.
                Destroy(this.gameObject); // Destroy the speed power-up object
            }

        }
    }


}
