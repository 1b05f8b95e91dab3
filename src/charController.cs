using UnityEngine;

/// <summary>
/// The player. Touching a "death" trigger starts deadTimer; the level camera counts it on from
/// there and reloads the level.
/// </summary>
public class charController : MonoBehaviour
{

    public float deadTimer;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "death" && deadTimer == 0)
        {
            deadTimer = 0.01f;
        }
    }
}
