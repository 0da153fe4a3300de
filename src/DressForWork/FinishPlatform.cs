/*
 * On any trigger entry, resets the time scale to 1; an entry by an object tagged Player also
 * notifies the game manager three seconds later.
 */
using UnityEngine;
using DG.Tweening;
using Cinemachine;

namespace DressForWork
{
    public class FinishPlatform : MonoBehaviour
    {
        private void OnTriggerEnter(Collider other)
        {
            Time.timeScale = 1;
            if (other.CompareTag("Player"))
                DOVirtual.DelayedCall(3, () => GameManager.Instance.EnterToFinishArea());
        }

    }
}
