/*
 * Gates a level entrance. If the saved int "<object name>_locked" is 1, it disables the trigger
 * and blackens the first child sprite. Otherwise a Player entering loads the scene named after
 * this object, but only when level2lock is non-empty.
 */
using UnityEngine;

public class addlevelLocker : MonoBehaviour
{

    public string level2lock;

    void Awake()
    {
        if (PlayerPrefs.GetInt(name + "_locked") == 1)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1f);
        }
        else
        {
            Debug.Log("shadowViking: additional level not locked.");
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (level2lock != string.Empty)
        {
            if (coll.gameObject.tag == "Player")
            {
                Application.LoadLevel(gameObject.name);
            }
        }
    }
}
