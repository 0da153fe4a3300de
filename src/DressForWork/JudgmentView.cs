/*
 * One judgement card. Initialize prints the score and picks a background color by score band. Show
 * and Hide slide the card along the world y axis while fading it, each after the given delay.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace DressForWork
{
    public class JudgmentView : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup m_canvasGroup;
        [SerializeField]
        private Image m_background;
        [SerializeField]
        private Text m_text;
        

        public void Initialize(int score)
        {
            m_text.text = score.ToString();
            // Scores below 4 get the red color, 4 to 6 the orange one, and 7 and above the green
            // one; a score of 5 lands on orange.
            if (score < 4)  //color depending on the point that we won
            {
                m_background.color = new Color(255, 0, 0);
            }
            else if (score < 7)
            {
                m_background.color = new Color(1f, 69f / 255f, 0f);
            }
            else 
            {
                m_background.color = new Color(0, 255, 0);
            }
        }

        public void Show(float delayTime)
        {
            // Moves in world space to y 196 over one second, while the fade takes half that time.
            transform.DOMoveY(196f, 1f).SetDelay(delayTime);
            m_canvasGroup.DOFade(1, 0.5f).SetDelay(delayTime);
        }
        public void Hide(float delayTime)
        {
            transform.DOMoveY(-270f, 1f).SetDelay(delayTime);
            m_canvasGroup.DOFade(0, 0.5f).SetDelay(delayTime);
        }
    }
}
