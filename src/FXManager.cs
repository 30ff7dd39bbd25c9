/*
 * Plays shared particle effects through the static instance, which is set in Awake and cleared in
 * OnDestroy. play moves the particle system for the requested type to the given position and
 * starts it, returning early if that system is not assigned. stopAll walks every type from 0 to
 * TypeCount-1 and calls stop for each.
 */
using UnityEngine;

public class FXManager : MonoBehaviour
{

    public enum ParticleType
    {
        /// <summary>
        /// NULL_START and NULL_END bracket the real values, so TypeCount is 6 and the loop in
        /// stopAll covers types 0 to 5.
        /// </summary>
        NULL_START = -1,
        Explode = 0,            //爆炸粒子
        Smoke = 1,              //烟雾
        Cloud = 2,              //云
        BattleSmokeWhenFighting = 3,
        ExplodeOnRocket=4,     //火箭爆炸粒子
        WaterSpray = 5,				//水花
        NULL_END = 6,
    };

    public const int TypeCount = (int)ParticleType.NULL_END;
    public static FXManager instance;

    // Explode
    public ParticleSystem particleExplode;
    public ParticleSystem particleSmoke;

    public ParticleSystem particleCloud;

    public ParticleSystem particleBattleSmokeWhenFighting;

    public ParticleSystem particleWater;

    public ParticleSystem particleExplodeOnRocket;

    public Animation waterBottom;

    public Animation waterShu;

    public float cloudDistanceInterval;
    private float cloudDistanceCount;
    public float cloudHeightToPlane;
    public float cloudDistanceToPlane;

    public float startShowCloudHeight;
    
    public Vector3 left;
    public Vector3 right;


    public float[] cloudHeight;
    public float cloudThickness;

    private Vector3 pos;
    private float temp;

    private int index;

    private float posy;
    public float[] probability = new float[2];
    private float wantedAngle;
    private Quaternion wantedRotation;

    void Awake()
    {
        instance = this;
    }
    
    void OnDestroy()
    {
        // Clearing the static reference means callers that test instance after this object is
        // destroyed see null.
        instance = null;
    }

    void Update()
    {
    }

    /// <summary>
    /// There is one system per type, so a second call for the same type moves that same system to
    /// the new position.
    /// </summary>
    public void play(FXManager.ParticleType type, Vector3 pos)
    {
        // NULL_START, NULL_END and any other value match no case and do nothing.
        switch (type)
        {
            case ParticleType.Explode:
                {
                    if (particleExplode == null)
                    {
                        return;
                    }

                    particleExplode.transform.position = pos;
                    particleExplode.Play();
                }
                break;

            case ParticleType.Smoke:
                {
                    if (particleSmoke == null)
                    {
                        return;
                    }
                    particleSmoke.transform.position = pos;
                    particleSmoke.Play();
                }
                break;

			case ParticleType.Cloud:
				{
				if (particleCloud==null)
				{
					return;
				}
				particleCloud.transform.position = pos;
				particleCloud.Play();
			   }
			break;	

			case ParticleType.BattleSmokeWhenFighting:
                {
                    if (particleBattleSmokeWhenFighting == null)
                    {
                        return;
                    }

                    particleBattleSmokeWhenFighting.transform.position = pos;
                    particleBattleSmokeWhenFighting.Play();
                }
                break;
            case ParticleType.ExplodeOnRocket:
                {
                    if (particleExplodeOnRocket == null)
                    {
                        return;
                    }

                    particleExplodeOnRocket.transform.position = pos;
                    particleExplodeOnRocket.Play();
                }
                break;
            case ParticleType.WaterSpray:
                {
                    if (particleWater == null)
                    {
                        return;
                    }

                    particleWater.transform.position = pos;
                    particleWater.Play();
                }
                break;
        }
    }

    public void stop(FXManager.ParticleType type)
    {

    }

	public void stopAll()
    {
		for (int i=0;i<TypeCount;i++)
		{
			// Each index is cast back to ParticleType before being passed to stop.
			stop((ParticleType)i);
		}
    }
}
