/*
 * Scrolls a row of background sprites to the left while the game is playing. Start lines them up
 * side by side using the first sprite's width. As the first two move left, each one jumps behind
 * the other once its x reaches -_width, which makes an endless strip.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundScript:MonoBehaviour
{
    public List<Transform> ListBg;

    public float Speed = 5.0f;

    private Transform _transform;

    private float _width;

    private Vector3 _move;

    private void Start()
    {
        _transform = transform;
        _width = ListBg[0].renderer.bounds.size.x;
        for (int i = 1; i < ListBg.Count; i++)
        {
            Vector3 pos = _transform.position + new Vector3(_width * i, 0);
            pos.z = ListBg[i].position.z;
            ListBg[i].position = pos;
        }
    }

    private void Update()
    {
        if (ManagerController.Ins.GameState != GameStates.Playing)
        { return; }

        for (int i = 0; i < ListBg.Count; i++)
        {
            _move.x = -Speed * Time.deltaTime;
            ListBg[i].position = ListBg[i].position + _move;
        }
        // Example: with a width of 10, when tile 0 reaches x = -10 it is moved to tile 1's x plus
        // 10, directly after tile 1.
        if (ListBg[0].position.x <= -_width)
            ListBg[0].position = ListBg[1].position + new Vector3(_width, 0);

        if (ListBg[1].position.x <= -_width)
            ListBg[1].position = ListBg[0].position + new Vector3(_width, 0);
    }
}
