using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace DressForWork
{
    //Handles count down UI
    public class CountDownUI : MonoBehaviour
    {
        public bool IsShown;

        [SerializeField]
        private CanvasGroup m_canvasGroup;
        [SerializeField]
        private Image m_bar;

        private DressForWork.Events.OnTimesUp m_onTimesUp;
        private Tween m_showTween;
        private Tween m_hideTween;
        public void Initialize(DressForWork.Events.OnTimesUp onTimesUp)
        {
            m_onTimesUp = onTimesUp;
        }
        public void ShowCountDown(float time)
        {
            // The flag is set immediately, before the fade-in finishes.
            IsShown = true;
            // A fade-out still running from a quick hide would deactivate the countdown again.
            m_hideTween.Kill();
            m_bar.transform.localScale = Vector3.one;
            gameObject.SetActive(true);
            m_showTween = m_canvasGroup.DOFade(1, 0.25f).OnComplete(() =>
            {
                // The bar shrinks to 1% width over time seconds and then raises the times-up
                // callback. With time 5, the callback fires 5.25 seconds after the call, counting
                // the fade.
                m_showTween = m_bar.transform.DOScaleX(0.01f, time).OnComplete(() =>  //shrink gradually
                {
                    m_onTimesUp?.Invoke();
                });
            });

        }

        public void HideCountDown()  // it happens if user tap before time is up
        {
            IsShown = false;
            // Killing the fade-in or the shrink tween also cancels its times-up callback.
            m_showTween.Kill();
            m_hideTween = m_canvasGroup.DOFade(0, 0.25f).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
        }
    }
}
