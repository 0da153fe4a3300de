/*
 * Shows three judgement score views in a staggered sequence and then hides them. SetTextes fills
 * the views from the first three scores and calls Show, which brings the views in half a second
 * apart. Show starts Hide 1.5 seconds after its base delay. Hide moves the views out with the same
 * stagger, deactivates the panel, and only then runs the callback.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DressForWork
{
    //Handles judegment UIs that shows at the end of count down
    public class JudgementUI : MonoBehaviour
    {
        [SerializeField]
        private JudgmentView m_judgmentView1;
        [SerializeField]
        private JudgmentView m_judgmentView2;
        [SerializeField]
        private JudgmentView m_judgmentView3;

        /// <summary>
        /// Only indices 0 to 2 are read, so the list needs at least three scores or the call
        /// throws.
        /// </summary>
        public void SetTextes(List<int> scores, float delayTimeToShow, Action afterFinishAction)
        {
            m_judgmentView1.Initialize(scores[0]);
            m_judgmentView2.Initialize(scores[1]);
            m_judgmentView3.Initialize(scores[2]);
            Show(delayTimeToShow, afterFinishAction);
        }

        public void Show(float delayTime, System.Action afterFinishAction)  //show with delay
        {
            gameObject.SetActive(true);
            m_judgmentView1.Show(delayTime);
            m_judgmentView2.Show(delayTime + 0.5f);
            m_judgmentView3.Show(delayTime + 1.0f);


            // Example: with delayTime 1, the views start at 1, 1.5 and 2 s. Hide is called at 2.5
            // s with its own delay of 1.5, so the views leave at 4, 4.5 and 5 s, and the callback
            // runs at 5.5 s.
            DOVirtual.DelayedCall(delayTime + 1.5f, () =>
            {
                Hide(1.5f, afterFinishAction);

            });
        }

        public void Hide(float delayTime, Action afterFinishAction)
        {
            m_judgmentView1.Hide(delayTime);
            m_judgmentView2.Hide(delayTime + 0.5f);
            m_judgmentView3.Hide(delayTime + 1.0f);
            DOVirtual.DelayedCall(delayTime + 1.5f, () =>
            {
                gameObject.SetActive(false);
                afterFinishAction?.Invoke();
            });
        }
    }
}
