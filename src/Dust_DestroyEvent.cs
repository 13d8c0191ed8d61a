/*
 * Destroys its own GameObject when outside code calls destroyEvent; nothing here calls it.
 */
using UnityEngine;

public class Dust_DestroyEvent : MonoBehaviour
{
    public void destroyEvent() 
    {
        Destroy(gameObject);
    }
}
