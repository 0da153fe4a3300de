/*
 * Stores the QueueManager passed to Initialize; its trigger handler has an empty body.
 */
using UnityEngine;

public class CharacterQueue : MonoBehaviour
{
    private QueueManager m_manager;
    public void Initialize(QueueManager manager)
    {
        m_manager = manager;
    }

    private void OnTriggerEnter(Collider other)
    {

    }
}
