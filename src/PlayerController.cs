/*
 * Player that flies under gravity, eats pickups and counts lives. Update records taps while
 * Playing, and FixedUpdate turns them into flaps, moving the player in Playing and Die.
 * SetPlayerDie ends a life, and two seconds later ResetFish puts the player back at the start in
 * the Start state with invulnerability on. SetNewLive, called by ManagerController on the next
 * tap, begins Playing and turns invulnerability off after TimeHideEternity seconds.
 * PlayerSetNewGame resets all of this for a fresh game.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public const float TimeHideEternity = 3;
    public static PlayerController Ins;

    Animator _animator;
    Transform _transform;
    public Vector3 gravity;
    public Vector3 flapVelocity;
    public float maxSpeed = 5;
    public bool IsLive = true;
    bool didFlap = false;
    Vector3 velocity = Vector3.zero;
    Vector3 _pos;
    Vector3 _initPos;
    public CircleCollider2D Colli;
    public GameObject Manget;
    public GameObject EternityObj;
    public Image LiveView;
    public List<Sprite> SpritesNumber;
    public int Live = 5;
    bool _isEternity;
    public GameObject Bouble;
    /// <summary>
    /// Setting it also shows or hides EternityObj, so the visual matches the flag.
    /// </summary>
    public bool IsEternity { 
        get{
            return _isEternity;
        }
        set {
            _isEternity = value;
            EternityObj.SetActive(_isEternity);
        }
    }

    void Awake()
    {
        Ins = this;
        Bouble.gameObject.SetActive(false);
        Colli = GetComponent<CircleCollider2D>();
    }

    // Use this for initialization
    void Start()
    {
        _transform = transform;
        _animator = GetComponentInChildren<Animator>();
        _pos = _transform.position;
        _initPos = _transform.position;
        Camera.main.aspect = 1.6666666f;
        // The collider stays off until SetNewLive, so nothing can be hit before the first tap.
        Colli.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (ManagerController.Ins.GameState == GameStates.Playing)
        {
            // GetMouseButton is true while the button is held, so holding it keeps requesting
            // flaps.
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButton(0))
            {
                didFlap = true;
            }
        }
    }

    void FixedUpdate()
    {
        if (ManagerController.Ins.GameState == GameStates.Playing || ManagerController.Ins.GameState == GameStates.Die)
        {
            velocity += gravity * Time.fixedDeltaTime;
            // A flap replaces velocity outright instead of adding to it, and it is ignored once
            // the player is dead.
            if (didFlap && IsLive)
            {
                didFlap = false;
                velocity = flapVelocity;
            }
            velocity = Vector3.ClampMagnitude(velocity, maxSpeed);
            // Inside FixedUpdate, Time.deltaTime returns the fixed step.
            _pos += velocity * Time.deltaTime;
            // Leaving the band from -4.5 to 5 kills the player and restores the last in-band
            // position; at the top the vertical speed is also zeroed.
            if (_pos.y >= -4.5 && _pos.y <= 5f)
            {
                _transform.position = _pos;
            }
            else
            {
                SetPlayerDie();
                if (_pos.y < 5)
                {
                    _pos = _transform.position;
                }
                else
                {
                    velocity.y = 0;
                    _pos = _transform.position;
                }

            }
            float angle = 15;
            if (velocity.y < 0)
            {
                // Falling tilts the nose down: with maxSpeed 5 and velocity.y -2.5, the angle is
                // halfway from 15 to -45, giving -15.
                angle = Mathf.Lerp(15, -45, -velocity.y / maxSpeed);
            }
            _transform.rotation = Quaternion.Euler(0, 0, angle);

        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "fish")
        {
            // Disabling the fish collider stops it being eaten twice; fish.Player hands it the
            // player transform.
            FishScript fish = other.collider2D.GetComponent<FishScript>();
            fish.Colli.enabled = false;
            fish.Player = _transform;
            _animator.Play("PlayerEat");
            ManagerController.Ins.AddScore(1);
        }
        else if (other.tag == "Stone")
        {
            if (!IsEternity)
            {
                SetPlayerDie();
            }
        }
        else if (other.tag == "Manget")
        {
            EnableManget(other);
        }
        else if (other.tag == "Blood")
        {
            // Blood gets the same hand-off but adds no score here.
            BloodMoveDown blood = other.GetComponent<BloodMoveDown>();
            blood.Player = _transform;
            blood.Colli.enabled = false;
            _animator.Play("PlayerEat");
        }
    }

    public void SetPlayerDie()
    {
        // IsLive guards against losing more than one life per death; the ResetFish timer is
        // cancelled first so only one is pending.
        if (IsLive)
        {
            Manget.SetActive(false);
            EternityObj.SetActive(false);
            ManagerController.Ins.GameState = GameStates.Die;
            ManagerController.Ins.MagetObj.gameObject.SetActive(false);
            ManagerController.Ins.BloodObj.gameObject.SetActive(false);
            Live--;
            // SpritesNumber is indexed by the lives left, so it needs entries 0 to 5.
            LiveView.sprite = SpritesNumber[Live];
            IsLive = false;
            Colli.enabled = false;
            _animator.Play("PlayerDie");
            CancelInvoke("ResetFish");
            Invoke("ResetFish", 2);
        }
        // This check sits outside the IsLive guard, so it runs on each call while Live is 0.
        if (Live == 0)
        {
            AdsManager.showFull();
            ManagerController.Ins.BoardPause.SetGameOver();
        }
    }

    public void ColliderEnter(Collider2D other)
    {
        // Mirrors the fish and Blood branches of OnTriggerEnter2D for messages sent by
        // SendMessageUpwards, as MangetBound does.
        if (other.tag == "fish")
        {
            FishScript fish = other.collider2D.GetComponent<FishScript>();
            fish.Colli.enabled = false;
            fish.Player = _transform;
            _animator.Play("PlayerEat");
            ManagerController.Ins.AddScore(1);
        } else if (other.tag == "Blood")
        {
            BloodMoveDown blood = other.collider2D.GetComponent<BloodMoveDown>();
            blood.Colli.enabled = false;
            blood.Player = _transform;
            _animator.Play("PlayerEat");
        }
    }

    public void ResetFish()
    {

        // Does nothing once the lives are gone, leaving the game-over board from SetPlayerDie in
        // place.
        if (Live > 0)
        {
            _animator.Play("PlayerMove");
            ManagerController.Ins.Helthy = 1;
            Manget.SetActive(false);
            ManagerController.Ins.GameState = GameStates.Start;
            ManagerController.Ins.TapToPlay.SetActive(true);
            ManagerController.Ins.TapToPlay.GetComponent<Animator>().SetBool("IsShow", true);
            _pos = _initPos;
            _transform.position = _pos;
            _transform.rotation = Quaternion.Euler(0, 0, 0);
            IsEternity = true;
        }
    }

    public void SetNewLive()
    {
        ManagerController.Ins.NumManget = 0;
        ManagerController.Ins.MangetView.fillAmount = 0;
        ManagerController.Ins.GameState = GameStates.Playing;
        IsLive = true;
        Colli.enabled = true;
        CancelInvoke("HideEternity");
        // Invulnerability ends TimeHideEternity seconds after the tap; cancelling first keeps an
        // earlier timer from ending it too soon.
        Invoke("HideEternity", TimeHideEternity);
    }

    public void PlayerSetNewGame()
    {
        Bouble.gameObject.SetActive(true);
        ManagerController.Ins.MagetObj.SetNew();
        ManagerController.Ins.BloodObj.SetNew();
        _animator.Play("PlayerMove");
        gameObject.SetActive(true);
        velocity = Vector3.zero;
        didFlap = false;
        CancelInvoke("HideEternity");
        Live = 5;
        LiveView.sprite = SpritesNumber[Live];
        IsEternity = true;
        _transform.position = _initPos;
        _pos = _initPos;
        ManagerController.Ins.NumManget = 0;
        ManagerController.Ins.MangetView.fillAmount = 0;
        // Unlike SetNewLive, this leaves the collider off and the state at Start until the player
        // taps.
        Colli.enabled = false;
        _transform.rotation = Quaternion.Euler(0, 0, 0);
        ManagerController.Ins.TapToPlay.SetActive(true);
        ManagerController.Ins.TapToPlay.GetComponent<Animator>().SetBool("IsShow", true);
        ManagerController.Ins.GameState = GameStates.Start;
    }

    public void EnableManget(Collider2D other)
    {
        Manget.SetActive(true);
        MangetUp up = other.GetComponent<MangetUp>();
        // Disabling the pickup collider stops the same Manget being taken twice before it
        // respawns.
        up.Colli.enabled = false;
        up.Ani.Play("Scale");

        ManagerController.Ins.EatManget();
    }

    public void HideEternity()
    {
        IsEternity = false;
    }
}
