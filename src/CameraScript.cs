/*
 * In play mode, eases the camera toward the player plus an offset, never letting it lag more than
 * maxDistance behind; otherwise dragging with the right mouse button pans the camera over the
 * plane at groundZ. The mode is read every frame from the modeManger found by tag in Start, and
 * two key combinations quit.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    private Vector3 touchStart;
    public float smoothSpeed = 0.125f; // Camera follow speed
    public Vector3 offset = new Vector3(0f, 0f, -10f); // Adjust the camera position offset
    public float maxDistance = 2f; // Maximum allowed distance from the player
    public Camera cam;
    public float groundZ;
    public bool playmode;

    public GameObject target; // The player object
    public GameObject RorDM;
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        RorDM = GameObject.FindGameObjectWithTag("ModeManger");
    }

    void Update()
    {
        // Escape must be pressed this frame while Ctrl is held; the next check wants Escape and
        // Tab both held.
        if(Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Escape))
        {
            Quit();
        }
        if (Input.GetKey(KeyCode.Escape) && Input.GetKey(KeyCode.Tab))
        {
            Application.Quit();
        }
        playmode = RorDM.GetComponent<modeManger>().PlayMode;
        if (playmode == true)
        {
            if (target != null)
            {
                Vector3 desiredPosition = target.transform.position + offset;
                // Keeps the camera within maxDistance of where it follows the player, then eases.
                transform.position = desiredPosition + Vector3.ClampMagnitude(transform.position - desiredPosition, maxDistance);

                // Lerp is applied per frame, not per second: with smoothSpeed 0.125, a camera 2
                // units from its target closes to 1.75.
                transform.position = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);
            }
        }
        if (playmode == false)
        {
            if (Input.GetMouseButtonDown(1))
            {
                touchStart = GetWorldPosition(groundZ);
            }
            if (Input.GetMouseButton(1))
            {
                // touchStart is the world point grabbed at press; moving the camera by its offset
                // from the current cursor point keeps that point under the cursor, e.g. the cursor
                // drifts +1 in x and the camera moves -1.
                Vector3 direction = touchStart - GetWorldPosition(groundZ);
                cam.transform.position += direction; 
            }
        }
    }
    Vector3 GetWorldPosition(float z)
    {
        Ray mouseRay = cam.ScreenPointToRay(Input.mousePosition);
        Plane ground = new Plane(Vector3.forward, new Vector3(0, 0, z));
        float distance;
        ground.Raycast(mouseRay, out distance);
        return mouseRay.GetPoint(distance);
    }
    void Quit()
    {
        // Quit the application (for builds)
        Application.Quit();
        Debug.Log("Game is exiting...");
    }
}
