/*
 * Wires a UI button so that each click first marks the button as the manager's selectedObject and
 * then spawns a copy of Spawiningobject at the tagged spawn point.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnObjectOnclick : MonoBehaviour
{
    public GameObject spawnpoint;
    public GameObject Spawiningobject;
    public GameObject DragRotateManager;
    // Start is called before the first frame update
    void Start()
    {
        DragRotateManager = GameObject.FindGameObjectWithTag("DragRotateManager");

        spawnpoint = GameObject.FindGameObjectWithTag("spawnpoint");

        Button button = GetComponent<Button>();

        if (button != null)
        {

            // Listeners run in the order they were added, so selected runs before SpawnObject on
            // each click.
            button.onClick.AddListener(selected);
            button.onClick.AddListener(SpawnObject);
            
        }
        else
        {
            Debug.LogError("No Button component found on the UI object.");
        }

 

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void SpawnObject()
    {
        // The copy starts unrotated, whatever the spawn point's rotation is.
        Instantiate(Spawiningobject, spawnpoint.transform.position, Quaternion.identity);
    }

    void selected()
    {
        DragRotateManager.GetComponent<RotatingOrDraging>().selectedObject = this.gameObject;

    
    }
}
