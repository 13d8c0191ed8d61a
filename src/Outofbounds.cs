using UnityEngine;

public class Outofbounds : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Resets the player to spawn and full health, then clears momentum so the fall does
            // not carry over.
            collision.GetComponent<PlayerLogic>().Respawn();
            collision.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
        if (collision.gameObject.CompareTag("Enemy"))
        {
            // Enemies leaving the level are removed outright.
            Destroy(collision.gameObject, 0f);
        }
    }
}
