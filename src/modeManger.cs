/*
 * Holds the play/edit switch that CameraScript and EnemyMovement read every frame: in play mode
 * every object tagged Button or PressButton is hidden, and in edit mode they are shown again.
 */
using UnityEngine;

public class modeManger : MonoBehaviour
{

    public GameObject[] buttons;
    public GameObject[] Pressbuttons;
    public bool PlayMode;
    // Start is called before the first frame update
    void Start()
    {
        // FindGameObjectsWithTag finds only active objects, so these lists are taken once at
        // Start; searching again after hiding them would find none.
        buttons = GameObject.FindGameObjectsWithTag("Button");
        Pressbuttons = GameObject.FindGameObjectsWithTag("PressButton");
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayMode == true)
        {
            foreach (GameObject button in buttons)
            {
                button.SetActive(false);
            }
            foreach (GameObject Pressbutton in Pressbuttons)
            {
                Pressbutton.SetActive(false);
            }
        }
        if (PlayMode == false)
        {
            foreach (GameObject button in buttons)
            {
                button.SetActive(true);
            }
            foreach (GameObject Pressbutton in Pressbuttons)
            {
                Pressbutton.SetActive(true);
            }
        }
    }
    public void PlaymodeON()
    {
        PlayMode = true;
    }
    public void Playmodeoff()
    {
        PlayMode = false;
    }
}
