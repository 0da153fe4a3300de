/*
 * Shows the final player and AI scores. Initialize stores both totals and calls Show, which
 * activates the panel, fades it in over one second, and then starts both score elements, the AI's
 * two seconds after the player's. Three seconds after that, it colors the winner's panel green and
 * the other red. Hide fades both elements out and deactivates the panel one second later.
 */
using UnityEngine;
using DG.Tweening;

namespace DressForWork
{
    //Hadles game over ui
    public class GameOverUI : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup m_canvasGroup;
        [SerializeField]
        private GameOverUIElement m_playerGameOverElement;
        [SerializeField]
        private GameOverUIElement m_aiGameOverElement;

        /// <summary>
        /// Initialize overwrites these; if Show is called on its own, it uses the serialized
        /// values.
        /// </summary>
        [SerializeField]
        private int m_playerTotalScore;
        [SerializeField]
        private int m_aiTotalScore;

        public void Initialize(int playerTotalScore, int aiTotalScore)
        {
            m_playerTotalScore = playerTotalScore;
            m_aiTotalScore = aiTotalScore;
            Show();
        }

        public void Show()  //Show player and ai scores
        {
            gameObject.SetActive(true);

            m_canvasGroup.DOFade(1, 1.0f).OnComplete(() =>
            {
                m_playerGameOverElement.Show(m_playerTotalScore, 0);
                // The second argument is a delay in seconds, so the AI score starts two seconds
                // after the player's.
                m_aiGameOverElement.Show(m_aiTotalScore, 2);

                DOVirtual.DelayedCall(3, () =>
                {
                    // A tie falls to the else branch, so with 12 against 12 the AI is shown green
                    // and the player red.
                    if (m_playerTotalScore > m_aiTotalScore)
                    {
                        m_playerGameOverElement.SetBackgroundImageColor(Color.green);
                        m_aiGameOverElement.SetBackgroundImageColor(Color.red);
                    }
                    else
                    {
                        m_playerGameOverElement.SetBackgroundImageColor(Color.red);
                        m_aiGameOverElement.SetBackgroundImageColor(Color.green);
                    }
                });
            });
        }

        public void Hide()
        {
            m_playerGameOverElement.Hide();
            m_aiGameOverElement.Hide();
            // Deactivation is timed from when the element fades are started, not from when they
            // finish.
            DOVirtual.DelayedCall(1, () =>
            {
                gameObject.SetActive(false);
            });
        }
    }
}
