/*
 * Routes cloth-change and finish effect requests to one of two Effect components, one for the
 * player and one for the AI, passing the cloth part through unchanged.
 */
using UnityEngine;
using EpicToonFX;

namespace DressForWork
{
    public class EffectsController : MonoBehaviour
    {
        [SerializeField]
        private Effect m_playerEffect;
        [SerializeField]
        private Effect m_aiEffect;

        public void PlayPlayerEffects(ClothPartName clothPartName)
        {
            m_playerEffect.Show(clothPartName);

        }

        public void PlayAIEffects(ClothPartName clothPartName)
        {
            m_aiEffect.Show(clothPartName);
        }
        public void PlayPlayerFinishEffects()
        {
            m_playerEffect.PlayFinishParticle();
        }

        public void PlayAIFinishEffects()
        {
            m_aiEffect.PlayFinishParticle();
        }
    }
}
