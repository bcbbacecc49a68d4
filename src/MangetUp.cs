/*
 * Drifting pickup that SetNew respawns at its starting height with a random x and speed; while
 * Playing, Update moves it down and left each frame.
 */
using UnityEngine;

public class MangetUp : MonoBehaviour
{
    public Transform Trans { get; set; }
    Vector3 _pos;
    Vector3 _velocity;
    Vector3 _resetPos;
    float _maxX;
    float _minX;
    public Animator Ani;
    public CircleCollider2D Colli;
    // Use this for initialization
    void Awake()
    {
        Trans = transform;
        _resetPos = Trans.position;
        _minX = _resetPos.x;
        // Respawn x is drawn from the two units to the right of the starting x.
        _maxX = _minX + 2;
        Ani = GetComponent<Animator>();
        Colli = GetComponent<CircleCollider2D>();
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (ManagerController.Ins.GameState == GameStates.Playing)
        {
            _pos -= _velocity * Time.deltaTime;
            Trans.position = _pos;
        }
    }

    public void SetNew()
    {
        gameObject.SetActive(true);
        Ani.Play("Normal");
        _velocity.y = Random.Range(5, 15) / 10f;
        // The int overload excludes 3, so x speed is always 2; y speed is 5 to 14 tenths, that is
        // 0.5 to 1.4.
        _velocity.x = Random.Range(2, 3);
        _pos = _resetPos;
        _pos.x = Random.Range(_minX, _maxX);
        Trans.position = _pos;
        Colli.enabled = true;
    }
}
