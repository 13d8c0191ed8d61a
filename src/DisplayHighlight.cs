/*
 * Shows a button's background and four borders only while the shared buttonhighlightmanager names
 * this object as highlighted, and hides them otherwise. Since one field holds the choice, calling
 * Thisselected on one button unhighlights the previous one on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHighlight : MonoBehaviour
{
    public GameObject border1;
    public GameObject border2;
    public GameObject border3;
    public GameObject border4;
    public GameObject background;
    public GameObject selector;
    public GameObject thisbutton;
    public bool selected;

    void Start()
    {
        selector = GameObject.FindGameObjectWithTag("HighlightManager");
    }

    void Update()
    {
        if (selector.GetComponent<buttonhighlightmanager>().highlightedbutton == this.gameObject)
        {
            background.GetComponent<Image>().enabled = true;
            border1.SetActive(true);
            border2.SetActive(true);
            border3.SetActive(true);
            border4.SetActive(true);
            selected = true;
        }
        if (selector.GetComponent<buttonhighlightmanager>().highlightedbutton != this.gameObject)
        {
            background.GetComponent<Image>().enabled = false;
            border1.SetActive(false);
            border2.SetActive(false);
            border3.SetActive(false);
            border4.SetActive(false);
            selected = false;
        }
    }
    public void Thisselected()
    {
        // selector comes from the HighlightManager tag in Start, so this must be called after
        // Start has run.
        selector.GetComponent<buttonhighlightmanager>().highlightedbutton = this.gameObject;
    }
}
