/*
 * Moves a bubble upward by a fixed step each frame while the game is playing, and wraps it back to
 * BottomBound's y once it passes TopBound. The step is not scaled by deltaTime. CreateNew picks a
 * step of 0.01 to 0.04 units per frame and a uniform scale of 0.5 to 1.4.
 */
using UnityEngine;

public class BoubleScript:MonoBehaviour
{
    private Vector3 _velocity;

    private Vector3 _scale;

    private Transform _transform;

    private Vector3 _pos;

    private void Start()
    {
        _transform = transform;
        _pos = _transform.position;
        CreateNew();
    }

    private void Update()
    {
        if (ManagerController.Ins.GameState == GameStates.Playing)
        {
            _pos += _velocity;
            _transform.position = _pos;
            //Recycle
            if (_pos.y > ManagerController.Ins.TopBound.position.y)
            {
                _pos.y = ManagerController.Ins.BottomBound.position.y;
            }
        }
    }

    private void CreateNew()
    {
        _velocity.y = Random.Range(1, 5) / 100f;
        float number = Random.Range(5, 15) / 10f;
        _scale.x = number;
        _scale.y = number;
        _transform.localScale = _scale;
    }
}
