/*
 * Holds the shared editor state that placed pieces read each frame: drag mode, rotate mode or
 * neither, the piece being held, and the last piece held. UI buttons call the mode setters, the
 * layering and delete actions and the tab switches. Pieces and spawn buttons write selectedObject,
 * and Update copies it into lastobject only when it has a rotationscipt.
 */
using UnityEngine;

public class RotatingOrDraging : MonoBehaviour
{
    public GameObject playmode;
    /// <summary>
    /// The three mode methods set draging and rotating as a pair, so through them at most one is
    /// true.
    /// </summary>
    public bool draging;
    public bool rotating;
    public GameObject selectedObject;
    public GameObject lastobject;
    public GameObject tab1;
    public GameObject tab2;
    public GameObject tab3;
    public GameObject tab4;

    void Start()
    {
        playmode = GameObject.FindGameObjectWithTag("ModeManger");

        // Opens on the first tab, so tab1 to tab4 must be assigned before Start runs.
        SwitchTab1();
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the last selected piece so layering and delete still act on it after the mouse
        // is released; a spawn button that marks itself selected is no piece.
        if(selectedObject != null && selectedObject.GetComponent<rotationscipt>() != null)
        {
            lastobject = selectedObject;
        }
    }

    public void dragState()
    {
        draging = true;
        rotating = false;
    }

    public void rotateState()
    {
        draging = false;
        rotating = true;
    }

    public void bothoff()
    {
        draging = false;
        rotating = false;
    }

    public void sendback()
    {
        if (lastobject == null)
        {
            return;
        }
        SpriteRenderer SR = lastobject.GetComponent<SpriteRenderer>();

        // A lower sortingOrder draws behind the other sprites in the same sorting layer, and each
        // call moves one step, for example from 0 to -1.
        SR.sortingOrder -= 1;
    }
    
    public void sendforward()
    {
        if (lastobject == null)
        {
            return;
        }
        SpriteRenderer SR = lastobject.GetComponent<SpriteRenderer>();

        SR.sortingOrder += 1;
    }

    public void delete()
    {
        Destroy(lastobject);
    }

    public void SwitchTab1()
    {
        tab1.SetActive(true);
        tab2.SetActive(false);
        tab3.SetActive(false);
        tab4.SetActive(false);
    }

    public void SwitchTab2()
    {
        tab2.SetActive(true);
        tab1.SetActive(false);
        tab4.SetActive(false);
        tab3.SetActive(false);
    }

    public void SwitchTab3()
    {
        tab1.SetActive(false);
        tab2.SetActive(false);
        tab3.SetActive(true);
        tab4.SetActive(false);
    }

    public void SwitchTab4()
    {
        tab1.SetActive(false);
        tab2.SetActive(false);
        tab3.SetActive(false);
        tab4.SetActive(true);
    }
}
