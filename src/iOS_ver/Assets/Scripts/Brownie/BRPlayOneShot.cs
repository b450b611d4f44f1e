/*
 * Destroys its own GameObject once nothing on it is still playing. Each frame it counts as playing
 * any attached Animator whatever its state, a legacy Animation that is playing, or any child
 * particle system that is playing or still has live particles.
 */
using UnityEngine;

public class BRPlayOneShot : MonoBehaviour {

    private Animation mAnimation;
    private Animator mAnimator;

	// Use this for initialization
	void Awake () {
        mAnimation = animation;
        mAnimator = GetComponent<Animator>();

	}
	
	void Update () {
        bool sIsPlay=false;

        if(mAnimator != null)
        {
            sIsPlay = true;
        }

        if(mAnimation != null && mAnimation.isPlaying)
        {
            sIsPlay = true;
        }

        if(!sIsPlay)
        {
            ParticleSystem[] sParticles = GetComponentsInChildren<ParticleSystem>();
            foreach(ParticleSystem sParticle in sParticles)
            {
                // Checking particleCount keeps the object alive until already emitted particles
                // die out after emission stops.
                if(sParticle.isPlaying || sParticle.particleCount> 0)
                {
                    sIsPlay = true;
                    break;
                }
            }
        }

        if(!sIsPlay)
        {
            PlayEnd();
        }
	}

    public void PlayEnd()
    {
        DestroyObject(gameObject);
    }
}
