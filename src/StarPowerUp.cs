using UnityEngine;

public class StarPowerUp : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player")) // Ensure your player GameObject has the "Player" tag
        {
            Debug.Log("player touched");
            PlayerLogic player = other.GetComponent<PlayerLogic>();
            if (player != null)
            {
                // Only sets the flag; PlayerLogic clears it when Attackboosttimer runs out.
                player.starpowerupactive = true;
                Debug.Log("starpowerupactive");
                // The pickup is consumed only by an object that has PlayerLogic.
                Destroy(this.gameObject); // Destroy the power-up object

            }

        }
    }
}
