/*
 * Hides the tagged win screen at start and shows it when a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class Win : MonoBehaviour
{
    public GameObject Winscreen;
    void Start()
    {
        // The win screen must be active when the scene starts, because a tag lookup finds only
        // active objects.
        Winscreen = GameObject.FindGameObjectWithTag("Winscreen");
        Winscreen.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Winscreen.SetActive(true);
        }
    }

}
