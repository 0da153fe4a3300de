using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

namespace DressForWork
{
    //Handles indicator UIs (UI over custumers to show their feelinger towards to best that player created)
    public class IndicatorUI : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup m_canvasGroup;
        [SerializeField]
        private Image m_background;
        [SerializeField]
        private TextMeshProUGUI m_text;

        public void Initialize(Color backgeoundColor)        //base settings
        {
            m_background.color = backgeoundColor;
        }
        /// <summary>
        /// The fade-in waits 2 seconds and then lasts 0.5 seconds, so the canvas group should start
        /// at alpha 0.
        /// </summary>
        public void Show()
        {
            gameObject.SetActive(true);
            m_canvasGroup.DOFade(1.0f, 0.5f).SetDelay(2);
        }

        /// <summary>
        /// The object is deactivated only after the 0.5 second fade ends.
        /// </summary>
        public void Hide()
        {
            m_canvasGroup.DOFade(0, 0.5f).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
        }
    }
}
