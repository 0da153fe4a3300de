/*
 * One score panel in the game-over screen. It fades in after a given delay and counts its label up
 * from 0 to the final score over 1.5 seconds. It fades out after two seconds and tints its
 * background to a given color at 0.7 alpha.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

namespace DressForWork
{
    public class GameOverUIElement : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup m_canvasGroup;
        [SerializeField]
        private Image backgroundImage;

        [SerializeField]
        private TextMeshProUGUI m_scoreText;

        public void Show(int score, float delayTime)
        {
            var lastScore = 0;
            // The later SetDelay(delayTime) call sets this tween's delay, replacing the 2 set
            // before it.
            m_canvasGroup.DOFade(1.0f, 0.5f).SetDelay(2).OnComplete(() =>
            {
                // The getter supplies the start value 0; each step writes the tweened integer
                // straight into the label.
                DOTween.To(() => lastScore, x => m_scoreText.text = x.ToString(), score, 1.5f);
            }).SetDelay(delayTime);

        }
        public void Hide()
        {
            m_canvasGroup.DOFade(0f, 0.5f).SetDelay(2);
        }

        public void SetBackgroundImageColor(Color color)
        {
            backgroundImage.DOColor(new Color(color.r, color.g, color.b, 0.7f), 2.0f);
        }

    }
}
