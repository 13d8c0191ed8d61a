/*
 * Lets a placed piece be dragged or rotated with the left mouse button while the mode manager is
 * not in play mode. Each frame it takes the drag or rotate mode from the RotatingOrDraging manager
 * and shows the matching color marker. A press that raycasts onto this piece makes it the
 * manager's selectedObject. While the button is held, the piece then follows the cursor or turns
 * with horizontal mouse motion, and releasing the button clears the selection.
 */
using UnityEngine;

public class rotationscipt : MonoBehaviour
{
    public bool rotating;
    public bool dragging;
    private Vector3 lastMousePosition;
    public GameObject DragRotateManager;
    public GameObject dragcolor;
    public GameObject rotatecolor;
    public GameObject playmode;


    void Start()
    {
        DragRotateManager = GameObject.FindGameObjectWithTag("DragRotateManager");
        playmode = GameObject.FindGameObjectWithTag("ModeManger");

    }

    // Update is called once per frame
    void Update()
    {
        if (playmode.GetComponent<modeManger>().PlayMode == false)
        {

            // Drag or rotate mode is taken up only while nothing is held, so a mode switch in the
            // middle of a drag leaves the held piece as it was.
            if (DragRotateManager.GetComponent<RotatingOrDraging>().draging && DragRotateManager.GetComponent<RotatingOrDraging>().selectedObject == null)
            {
                dragging = true;
                rotating = false;
                dragcolor.SetActive(true);
                rotatecolor.SetActive(false);

            }
            if (DragRotateManager.GetComponent<RotatingOrDraging>().rotating && DragRotateManager.GetComponent<RotatingOrDraging>().selectedObject == null)
            {
                dragging = false;
                rotating = true;
                dragcolor.SetActive(false);
                rotatecolor.SetActive(true);

            }

            else if (DragRotateManager.GetComponent<RotatingOrDraging>().rotating == false && DragRotateManager.GetComponent<RotatingOrDraging>().draging == false)
            {
                rotating = false;
                rotatecolor.SetActive(false);

                dragging = false;
                dragcolor.SetActive(false);
            }

            if (Input.GetMouseButton(0))
            {
                if (IsPointerOverGameObject())
                {
                    // Only a free selection can be claimed here, so once a piece is held, moving
                    // over another piece does not pass the selection to it.
                    if (DragRotateManager.GetComponent<RotatingOrDraging>().selectedObject == null)
                    {
                        DragRotateManager.GetComponent<RotatingOrDraging>().selectedObject = this.gameObject;
                        lastMousePosition = Input.mousePosition;
                    }


                    if (dragging == true)
                    {
                        lastMousePosition = Input.mousePosition;
                    }

                }

                if (Input.GetMouseButtonDown(0))
                {
                    if (IsPointerOverGameObject())
                    {
                        DragRotateManager.GetComponent<RotatingOrDraging>().selectedObject = this.gameObject;
                        if (rotating == true)
                        {
                            lastMousePosition = Input.mousePosition;
                        }

                    }

                }

                if (rotating)
                {
                    if (DragRotateManager.GetComponent<RotatingOrDraging>().selectedObject == this.gameObject)
                    {
                        Vector3 currentMousePosition = Input.mousePosition;
                        // The piece turns half a degree per pixel of horizontal movement: moving
                        // the cursor 40 pixels right turns it 20 degrees.
                        float rotateAmount = (currentMousePosition.x - lastMousePosition.x) * 0.5f;

                        transform.Rotate(Vector3.forward, rotateAmount);
                        // Saving the position makes each frame turn the piece only by that frame's
                        // movement.
                        lastMousePosition = currentMousePosition;
                    }
                }

                if (dragging)
                {
                    if (DragRotateManager.GetComponent<RotatingOrDraging>().selectedObject == this.gameObject)
                    {
                        Vector3 worldMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        // Keeps the piece at its own depth, because the converted mouse point has
                        // the camera's depth.
                        worldMousePosition.z = transform.position.z;
                        transform.position = worldMousePosition;

                    }
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                // Every piece runs this on release, so the selection is cleared whichever piece
                // held it.
                DragRotateManager.GetComponent<RotatingOrDraging>().selectedObject = null;
            }
        }

        bool IsPointerOverGameObject()
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

            // Returns true only when the first collider the ray hits belongs to this piece itself.
            if (hit.collider != null && hit.collider.gameObject == this.gameObject)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


    }
}
