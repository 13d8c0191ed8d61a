/*
 * Counts the 2D trigger overlaps and reports contact unless Disable has set a timer, which Update
 * counts down each frame.
 */
using UnityEngine;

public class Sensor_Prototype : MonoBehaviour
{
    int m_ColCount = 0;

    float m_DisableTimer;

    private void OnEnable()
    {
        m_ColCount = 0;
    }

    public bool State()
    {
        // Once Disable(0.2f) is called, State returns false for about 0.2 seconds.
        if (m_DisableTimer > 0)
            return false;
        return m_ColCount > 0;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        m_ColCount++;
    }

    void OnTriggerExit2D(Collider2D other)
    {
        m_ColCount--;
    }

    void Update()
    {
        m_DisableTimer -= Time.deltaTime;
    }

    public void Disable(float duration)
    {
        m_DisableTimer = duration;
    }
}
