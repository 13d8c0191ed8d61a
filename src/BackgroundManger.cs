using UnityEngine;

public class BackgroundManger : MonoBehaviour
{
    public GameObject night;
    public GameObject day;

    public bool daytime = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both branches run every frame, so the active background always follows daytime even if
        // day or night was toggled elsewhere.
        if (daytime == true)
        {
            day.SetActive(true);
            night.SetActive(false);

        }
        if (daytime == false)
        {
            day.SetActive(false);
            night.SetActive(true);
        }
    }
    /// <summary>
    /// Intended for UI events; the swap itself happens in the next Update.
    /// </summary>
    public void today()
    {
        daytime = true;
    }
    public void tonight()
    {
        daytime = false;
    }
}
