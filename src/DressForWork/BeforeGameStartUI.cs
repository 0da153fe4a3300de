/*
 * Pulses a canvas group's alpha in an endless yo-yo fade before play starts; on game start it
 * stops that loop, fades the group out and deactivates the object.
 */
using UnityEngine;
using DG.Tweening;

namespace DressForWork
{
    public class BeforeGameStartUI : MonoBehaviour, IGameStart
    {
        [SerializeField]
        private CanvasGroup m_canvasGroup;

        private Tween m_tween;

        public void Initialize()
        {
            m_tween = m_canvasGroup.DOFade(1.0f, 0.5f).SetLoops(-1, LoopType.Yoyo);
        }

        public void GameStart()
        {
            // Initialize must have run first so the looping tween exists; stopping it keeps it
            // from fighting the fade-out below.
            m_tween.Kill();

            m_canvasGroup.DOFade(0, 0.25f).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
        }
    }


}
