using UnityEngine;

public class ParticalEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Called every frame, but the object still dies 1 second after its first Update.
        Destroy(this.gameObject, 1f);
    }
}
