/*
 * Per-weapon ammo and fire-rate logic. Init resets the cooldown and copies the starting clips and
 * rounds into the live counts. Fire reports whether a shot or reload happened, and any call made
 * while ready starts a cooldown of 1 / _fireRate seconds, which Update counts down.
 */
using UnityEngine;

[System.Serializable]
public class WeaponStats
{
    public float _damage;

    public float _accuracy;

    public float _fireRate;

    public int _numClips;

    public int _rounds;

    public int _startingRounds;

    public int _startingClips;

    public bool _infinite;
}

public class Weapon : MonoBehaviour {

    public WeaponStats stats;

    public GameObject Reticle;

    public AudioClip fireSound;

    public AudioClip reloadSound;

    public AudioSource aSource;

    private bool _canFire;
    private bool _fired;
    private float _fireTimer;
    private float _fireTime;

    private bool _reload;

    void Start()
    {
        Init();
    }

    public void Init()
    {
        _canFire = true;

        // For example, a _fireRate of 4 gives 0.25 s between calls; a rate of 0 makes the time
        // infinite, so the weapon never becomes ready again.
        _fireTime = (1f / stats._fireRate);

        _fireTimer = _fireTime;

        stats._numClips = stats._startingClips;

        stats._rounds = stats._startingRounds;

        _reload = false;
    }

    void Update()
    {
        if (!_canFire)
        {
            FireTimer();
        }
    }
    protected void FireTimer()
    {
        _fireTimer -= Time.deltaTime;

                if (_fireTimer <= 0f)
                {
                    Debug.Log("Can fire");

                    _fireTimer = _fireTime;

                    _canFire = true;
                    _fired = false;
                }
        
    }

    public virtual bool Fire()
    {
        if (_canFire)
        {
            aSource.clip = fireSound;
            if (!SoundManager.instance.disableSFX) aSource.Play();

            _fired = true;

            _canFire = false;
            

            // An empty magazine with clips left reloads instead of firing: it plays the reload
            // sound, refills _rounds, returns true and starts the cooldown. With 0 rounds, 2 clips
            // and 6 starting rounds, clips become 1 and rounds 6; infinite weapons refill without
            // spending a clip.
            if (stats._rounds <= 0 && stats._numClips > 0)
            {
                _reload = true;

                aSource.clip = reloadSound;
                if (!SoundManager.instance.disableSFX) aSource.Play();

                if (!stats._infinite)
                {
                    stats._numClips--;
                    stats._rounds = stats._startingRounds;
                } else
                {
                    stats._rounds = stats._startingRounds;
                }

                return true;
            } else if (stats._rounds > 0)
            {
                stats._rounds--;

                return true;
            }
            else
            {
                // With no rounds and no clips, the fire sound has already played and the cooldown
                // still starts, but false is returned.
                return false;
            }
        }

        else
        {
            return false;
        }
    }
}
