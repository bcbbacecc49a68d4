/*
 * Moves a pickup that drifts down and to the left from a random spawn point. Once Player is
 * assigned, it homes in on that transform instead. On contact it plays Scale, deactivates itself
 * and calls ManagerController.Ins.AddBlood. SetNew re-arms it and needs the Ani, Colli and
 * _resetPos values captured in Awake, so Awake must run first.
 */
using UnityEngine;

public class BloodMoveDown : MonoBehaviour
{
    public Animator Ani;

    public CircleCollider2D Colli;

    public Transform Player;

    public Transform Trans { get; set; }
    
    private Vector3 _pos;

    private Vector3 _velocity;

    private Vector3 _resetPos;

    private float _maxX;

    private float _minX;

    private void Awake()
    {
        Trans = transform;                                                             
        _resetPos = Trans.position;
        _minX = _resetPos.x;
        // Spawn x is drawn from the range start x to start x + 2; for example, a start of 3 gives
        // a value between 3 and 5.
        _maxX = _minX + 2;
        Ani = GetComponent<Animator>();
        Colli = GetComponent<CircleCollider2D>();
    }

    private void Start()
    {
        SetNew();
    }

    private void Update()
    {
        if (ManagerController.Ins.GameState != GameStates.Playing)
        { return; }

        if (Player != null)
        {
            Trans.position = Vector2.MoveTowards(Trans.position, Player.position, 0.2f);
            if (Vector2.Distance(Trans.position, Player.position) < 0.1f)
            {
                Player = null;
                Ani.Play("Scale");
                gameObject.SetActive(false);
                ManagerController.Ins.AddBlood();
            }
        }
        else
        {
            // _pos is decremented, so positive velocity moves the pickup down and left. The y
            // speed is 0.5 to 1.4 units per second (the integer Random.Range gives 5 to 14, which
            // is divided by 10), and the x speed is 2.
            _pos -= _velocity * Time.deltaTime;
            Trans.position = _pos;
        }
    }

    public void SetNew()
    {
        Player = null;
        Ani.Play("Normal");
        _velocity.y = Random.Range(5, 15) / 10f;
        _velocity.x = 2;
        _pos = _resetPos;
        _pos.x = Random.Range(_minX, _maxX);
        Trans.position = _pos;
        Colli.enabled = true;
        gameObject.SetActive(true);
    }
}
