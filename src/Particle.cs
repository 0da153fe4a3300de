/*
 * Plays or stops every system in one of two serialized lists. The happy methods drive
 * happyParticle, and the angry methods drive sadParticle.
 */
using System.Collections.Generic;
using UnityEngine;

public class Particle : MonoBehaviour
{
    [SerializeField] private List<ParticleSystem> happyParticle;
    [SerializeField] private List<ParticleSystem> sadParticle;

    public void ShowHappyParticle()
    {
        happyParticle.ForEach(x => x.Play());
    }

    public void HideHappyParticle()
    {
        happyParticle.ForEach(x => x.Stop());
    }

    public void ShowAngryParticle()
    {
        sadParticle.ForEach(x => x.Play());
    }

    public void HideAngryParticle()
    {
        sadParticle.ForEach(x => x.Stop());
    }
}
