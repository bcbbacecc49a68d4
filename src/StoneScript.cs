/*
 * Obstacle that scrolls left at Speed units per second while Playing. After passing LeftBound it
 * wraps back to RightBound with a new random height and stone sprite.
 */
using UnityEngine;

public class StoneScript : MonoBehaviour {
    Transform _transform;
    Vector3 _velocity;
    public float Speed = 1;
    Vector3 _pos;
    SpriteRenderer _sprite;
	// Use this for initialization
    void Start()
    {
        _transform = transform;
        _pos = _transform.position;
        // The int overload excludes 4, so heights run from -4 to 3.
        _pos.y = Random.Range(-4,4);
        _transform.position = _pos;
        _sprite = GetComponent<SpriteRenderer>();
        _sprite.sprite = ManagerController.Ins.GetStoneSprite();
    }
	// Update is called once per frame
	void Update () {
        if (ManagerController.Ins.GameState == GameStates.Playing)
        {
            _velocity.x = -Speed * Time.deltaTime;
            _pos += _velocity;
            if (_pos.x < ManagerController.Ins.LeftBound.position.x)
            {
                // Reset moves the stone at once, so a position past LeftBound is never shown.
                Reset();
            }
            else
            {
                _transform.position = _pos;
            }
        }
	}

    public void Reset()
    {
        _pos.x = ManagerController.Ins.RightBound.position.x;
        _pos.y = Random.Range(-4, 4);
        _transform.position = _pos;
        _sprite.sprite = ManagerController.Ins.GetStoneSprite();
    }
}
