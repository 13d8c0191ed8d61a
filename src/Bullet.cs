/*
 * Flies a projectile straight at where the player stood at spawn, removes it after a short time,
 * and takes 10 health from the player it touches.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed = 10f;
    private Transform player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        if (player != null)
        {
            // The angle points local right away from the player, so translating along local -right
            // in Update (Translate uses self space by default) moves the bullet toward the player.
            Vector2 direction = (transform.position - player.position).normalized;
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(-Vector2.right * speed * Time.deltaTime);
           
        Destroy(gameObject, 0.75f);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);
            collision.gameObject.GetComponent<PlayerLogic>().Health -= 10;
        }
    }
}
