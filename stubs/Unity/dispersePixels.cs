/*
 * Stand-in for the dispersePixels effect component: it holds the particle system it would
 * disperse the ball into, and draws nothing.
 */
using UnityEngine;

public class dispersePixels : MonoBehaviour
{
    public ParticleSystem disperseParticle;
}
