/*
 * Starts the game from a tap, once Initialize has subscribed StartGame to the tap event, or from
 * releasing the Space key.
 */
using UnityEngine;
using BizKit.Essentials;
using UnityEngine.UI;

namespace DressForWork
{
    public class InputController : MonoBehaviour
    {
        public void Initialize()  //Add event function to OnTap
        {
            // Each call adds another subscription, so calling Initialize twice makes one tap start
            // the game twice.
            TapDetector.OnTap += GameManager.Instance.StartGame;
        }

        private void Update()
        {
            if (Input.GetKeyUp(KeyCode.Space))
            {
                GameManager.Instance.StartGame();
            }
        }
    }
}
