/*
 * Swims a fish to the left at a random speed while the game is playing, and sends it back to
 * RightBound once it passes LeftBound. When Player is set, the fish homes in on it at 0.2 units
 * per frame; on reaching it, it triggers EatEffect and resets. Reset clears Player and re-enables
 * Colli after 0.5 seconds.
 */
using UnityEngine;

public class FishScript:MonoBehaviour
{
    public Animator FishAni;

    public int FishType;

    public float Speed=1;
    
    private Vector3 _velocity;

    public Transform Trans;

    private Vector3 _pos;

    public CircleCollider2D Colli;

    public Transform Player;

    private void Start()
    {
        Trans = transform;
        // The integer Random.Range excludes its upper bound, so FishType is 1 or 2 and the clip is
        // Fish1Clip or Fish2Clip.
        FishType = Random.Range(1, 3);
        FishAni.Play("Fish" + FishType + "Clip");
        _pos = Trans.position;
        // Integers 10 to 14 halved give a speed of 5 to 7 units per second.
        Speed = Random.Range(10, 15) / 2f;
    }

    private void Update()
    {
        if (ManagerController.Ins.GameState == GameStates.Playing)
        { 
            if(Player!=null)
            {
                Trans.position = Vector2.MoveTowards(Trans.position,Player.position,0.2f);
                if(Vector2.Distance(Trans.position,Player.position)<=0.1f)
                {
                    ManagerController.Ins.EatEffect(Player.position);
                    Reset();
                }
            }
            else
            {
                _velocity.x = -Speed * Time.deltaTime;
                _pos = _pos + _velocity;
                if (_pos.x < ManagerController.Ins.LeftBound.position.x)
                { Reset(); }
                else
                {
                    //Update trans
                    Trans.position = _pos;
                }
            }
        }
    }

    public void Reset()
    {
        _pos.x = ManagerController.Ins.RightBound.position.x;
        Player = null;
        Invoke("EnableCollider",0.5f);
    }

    private void EnableCollider()
    {
        Colli.enabled = true;
    }
}
