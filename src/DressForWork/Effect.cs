/*
 * Plays cloth-change and finish particle effects on one character. Show picks the anchor transform
 * for the changed cloth part, moves the looping effect and the change particle system onto it, and
 * plays both for 1.5 seconds. A new Show stops the running coroutine, so the latest call owns the
 * effect. PlayFinishParticle enables the finish particles and plays them for 2.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EpicToonFX;
using Cinemachine;

namespace DressForWork
{
    public class Effect : MonoBehaviour
    {
        /// <summary>
        /// Parent object switched on for the duration of a cloth-change effect.
        /// </summary>
        [SerializeField]
        private GameObject m_onClothChangeEffectParent;

        [SerializeField]
        private ETFXLoopScript m_etfxLoopScript;
        [SerializeField]
        private ParticleSystem m_changeClothEffect;
        [SerializeField]
        private ParticleSystem m_finishEffect;
        [SerializeField]
        private Transform m_hairTransform;
        [SerializeField]
        private Transform m_upperbodyTransform;
        [SerializeField]
        private Transform m_lowerbodyTransform;
        [SerializeField]
        private Transform m_shoesTransform;

        /// <summary>
        /// Handle of the running cloth-change coroutine, kept so a later Show can stop it.
        /// </summary>
        private Coroutine m_changeClothCoroutine;

        public void Show(ClothPartName clothPartName)
        {
            // Stopping the old coroutine skips its cleanup, but the new one re-enables the parent
            // and restarts the particles, so the final state comes from the newest call.
            if (m_changeClothCoroutine != null) StopCoroutine(m_changeClothCoroutine);
            m_changeClothCoroutine = StartCoroutine(PlayOnChangeCloth(clothPartName));
        }

        IEnumerator PlayOnChangeCloth(ClothPartName clothPartName)
        {
            m_onClothChangeEffectParent.SetActive(true);
            // Stays null for any cloth part outside the four handled cases; SetParent(null) then
            // moves the effects to the scene root.
            Transform selectedTransform = null;
            switch (clothPartName)
            {
                case ClothPartName.Hair:
                    selectedTransform = m_hairTransform;
                    break;
                case ClothPartName.UpperBody:
                    selectedTransform = m_upperbodyTransform;
                    break;
                case ClothPartName.LowerBody:
                    selectedTransform = m_lowerbodyTransform;
                    break;
                case ClothPartName.Shoes:
                    selectedTransform = m_shoesTransform;
                    break;
                default:
                    break;
            }

            m_etfxLoopScript.transform.SetParent(selectedTransform);
            // Copies the change effect's current local x and z, read before that effect is
            // reparented below, and uses local y 0 on the anchor.
            m_etfxLoopScript.transform.localPosition = new Vector3(m_changeClothEffect.transform.localPosition.x, 0, m_changeClothEffect.transform.localPosition.z);
            m_etfxLoopScript.PlayEffect();

            m_changeClothEffect.transform.SetParent(selectedTransform);
            // Reparenting keeps world position, so local y is reset to 0 to sit at the anchor's
            // height while x and z keep their converted values.
            m_changeClothEffect.transform.localPosition = new Vector3(m_changeClothEffect.transform.localPosition.x, 0, m_changeClothEffect.transform.localPosition.z);
            m_changeClothEffect.Play();
            // A newer Show stops this coroutine, so only the latest change ends the effect.
            yield return new WaitForSeconds(1.5f);
            m_changeClothEffect.Stop();
            m_onClothChangeEffectParent.SetActive(false);
        }

        public void PlayFinishParticle()
        {
            StartCoroutine(PlayOnFinish());
        }

        IEnumerator PlayOnFinish()
        {
            // The object is switched on before Play, since a particle system on an inactive object
            // does not play.
            m_finishEffect.gameObject.SetActive(true);
            m_finishEffect.Play();
            // Overlapping calls run side by side on the same system, and the first one to finish
            // stops and hides the particles for all of them.
            yield return new WaitForSeconds(2.5f);
            m_finishEffect.Stop();
            m_finishEffect.gameObject.SetActive(false);
        }
    }
}
