/*
 * Wizard character that can move with a magic animation. TryPlaceOnPosition with animation stores
 * the target; after AnimDoMagic starts the cast, Update counts down a timer, spawns the wizard
 * effect near its end and, once the cast is over, moves the object and switches to the try-wizard
 * pose. Without animation the object moves at once. The Animator is frozen while the level is
 * paused, and the timer runs only when the level is unpaused.
 */
using UnityEngine;

public class PercWizardOdbolLogic : MonoBehaviour
{
    public LevelContoller LevelContoller2;
    public AudioClip AudioMagicDo;
    public Animator Anim;

    /// <summary>
    /// _animGoingMagic stays true while the cast timer runs; _animTryMagicDo allows a single effect
    /// spawn per cast.
    /// </summary>
    private bool _animGoingMagic;
    private bool _animTryMagicDo;
    /// <summary>
    /// Seconds left in the cast. TryPlaceOnPosition sets it to 0.6, and Update subtracts deltaTime
    /// from it.
    /// </summary>
    private float _tryTime = 2f;

    private bool _tryChangePos;
    private Vector2 _pos;
    private float _rotation;

    private bool _withAnimationAndSound;

    // Use this for initialization
    void Start ()
    {
    }

    public void AnimStanding()
    {
		Anim.SetBool("TryWizard", false);
        Anim.SetBool("DoMagic", false);
		Anim.SetBool("Standing", true);
	}

	public void AnimTryWizard()
    {
		Anim.SetBool("Standing", false);
        Anim.SetBool("DoMagic", false);
		Anim.SetBool("TryWizard", true);
	}

    public void AnimDoMagic()
    {
        _animGoingMagic = true;
        _animTryMagicDo = true;

        Anim.SetBool("Standing", false);
        Anim.SetBool("TryWizard", false);
        Anim.SetBool("DoMagic", true);

        LevelContoller2.SoundDo(AudioMagicDo);
    }

    private void PlaceWizardEffect()
    {
        LevelContoller2.GenerateEffectWizard1(gameObject.transform.localPosition);
    }

    public void TryPlaceOnPosition(Vector2 pos, float rotation, bool withAnimationAndSound)
    {
        _pos = pos;
        _rotation = rotation;
        _withAnimationAndSound = withAnimationAndSound;

        // With animation the move is only queued. Update applies it on the first unpaused frame
        // with no cast running, which is immediately if AnimDoMagic was not called.
        if (withAnimationAndSound)
        {
            _tryChangePos = true;

            _tryTime = 0.6f;
        }
        else
        {
            PlaceOnPosition(pos, rotation);
        }
    }

    public void PlaceOnPosition(Vector2 pos, float rotation)
    {
        gameObject.transform.localPosition = new Vector3(pos.x, gameObject.transform.localPosition.y, pos.y);
		gameObject.transform.localRotation = Quaternion.AngleAxis(rotation, new Vector3(0f,1f,0f));
    }

	// Update is called once per frame
	void Update ()
    {
        if (LevelContoller2.IsGameOnPause())
        {
            Anim.enabled = false;
            return;
        }

        if (!Anim.enabled)
        {
            Anim.enabled = true;
        }

        if (_animGoingMagic)
        {
            _tryTime -= Time.deltaTime;

            // With _tryTime at 0.6, the effect spawns after about 0.4 s and the cast ends at 0.6
            // s. The flag keeps it to one effect per cast, even though later frames also pass the
            // threshold.
            if (_tryTime <= 0.2f && _animTryMagicDo)
            {
                _animTryMagicDo = false;
                PlaceWizardEffect();
            }

            if (_tryTime <= 0)
            {
                _animGoingMagic = false;     
            }
        }

        if (_tryChangePos)
        {
            // The effect was spawned at the old position, and the object moves only once the cast
            // has ended.
            if (!_animGoingMagic)
            {
                _tryChangePos = false;
                PlaceOnPosition(_pos, _rotation);
                AnimTryWizard();
            }
        }
	}
}
