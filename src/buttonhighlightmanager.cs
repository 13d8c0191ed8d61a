using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds the one button that DisplayHighlight instances compare against to decide which shows its
/// highlight.
/// </summary>
public class buttonhighlightmanager: MonoBehaviour
{
    /// <summary>
    /// Set by DisplayHighlight.Thisselected; at most one button is highlighted at a time.
    /// </summary>
    public GameObject highlightedbutton;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
