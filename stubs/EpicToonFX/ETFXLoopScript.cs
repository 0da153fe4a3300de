// Stand-in for Epic Toon FX (EpicToonFX): PlayEffect plays the particle systems on its object and
// below.
using UnityEngine;

namespace EpicToonFX
{
    public class ETFXLoopScript : MonoBehaviour
    {
        public void PlayEffect()
        {
            foreach (var particleSystem in GetComponentsInChildren<ParticleSystem>()) particleSystem.Play();
        }
    }
}
