/*
 * Drives a boss that walks left or right under physics forces, turns and jumps at trigger zones
 * tagged bossturn and bossjump, and swings an axe when the player is close ahead. It shows its
 * health on a slider above itself and returns to the main menu after dying. Awake needs objects
 * named axeTrailboss and AudioController and one tagged Player. Update reads state that the
 * trigger callbacks, Jump, Attack, changeDir and takeDamage set: the direction flags, the jumping
 * request, the attack timer, the lock timers and deadtimer.
 */
using UnityEngine;
using UnityEngine.UI;

public class bossEnemy : MonoBehaviour
{

    float movingMultiplier = 45f;

    public int health;
    /// <summary>
    /// Health as it stands at Awake. It is the denominator for the slider ratio.
    /// </summary>
    int startHealth;
    Transform player;
    bool jumping;
    public float maxSpeed;
    public float maxSpeedInAir;
    public bool doubleJump = false;
    public GameObject doubleJumpEffect;
    public bool movingLeft = false;
    public bool movingRight = false;
    public bool onHardSurface = false;
    GameObject axeTrail;
    float attack;
    /// <summary>
    /// Seconds during which turn and jump triggers are ignored: 1 s after each turn and 0.2 s after
    /// a jump trigger.
    /// </summary>
    float movingLock;
    float distance;
    /// <summary>
    /// Zero while alive. The death branch sets it to 1, and Update then counts it down before
    /// leaving the scene.
    /// </summary>
    float deadtimer;
    public float lockdamageTimer;
    float damageTimer;
    public Slider bossLife;
    float stepDelay = 0.25f;

    public audioController soundController;

    void Awake()
    {
        startHealth = health;
        axeTrail = GameObject.Find("axeTrailboss");
        axeTrail.SetActive(false);

        soundController = GameObject.Find("AudioController").GetComponent<audioController>();

        player = GameObject.FindGameObjectWithTag("Player").transform;

    }

    void Update()
    {

        if (deadtimer == 0)
        {
            distance = Vector2.Distance(transform.position, player.position);

            // Walking forces are applied only when no swing is running, and only below the speed
            // cap, so they add speed without exceeding it. At 60 fps the ground push is about 35 ×
            // 45 / 60 ≈ 26 per frame, with a small upward part. In the air the push is weaker and
            // has no upward part.
            if (attack <= 0)
            {
                if (onHardSurface == true)
                {
                    if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) < maxSpeed)
                    {
                        if (movingLeft == true)
                        {
                            GetComponent<Rigidbody2D>().AddForce(new Vector2(-35f, 10f) * Time.deltaTime * movingMultiplier);
                        }
                        else if (movingRight == true)
                        {
                            GetComponent<Rigidbody2D>().AddForce(new Vector2(35f, 10f) * Time.deltaTime * movingMultiplier);
                        }
                    }

                }
                else
                {
                    if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) < maxSpeedInAir)
                    {
                        if (movingLeft == true)
                        {
                            GetComponent<Rigidbody2D>().AddForce(new Vector2(-15f, 0f) * Time.deltaTime * movingMultiplier);
                        }
                        else if (movingRight == true)
                        {
                            GetComponent<Rigidbody2D>().AddForce(new Vector2(15f, 0f) * Time.deltaTime * movingMultiplier);
                        }
                    }

                }
            }

            // changeDir sets z to -1 when moving left and to 0 when moving right, so z doubles as
            // the facing flag here.
            if (transform.localScale.z == 0)
            {
                transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                transform.localRotation = Quaternion.Euler(0, 180, 0);
            }

            // Jump only raises this request, and it is carried out here. Velocity is cleared first
            // so every jump gets the same 500-unit upward push. If the jump animation is already
            // on, it is restarted from its first frame.
            if (jumping == true)
            {
                onHardSurface = false;
                soundController.PlaySound("jump", transform.position, 1f);
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 500f));
                if (GetComponent<Animator>().GetBool("jump") == true)
                {
                    GetComponent<Animator>().Play("jump 1", -1, 0f);
                }
                else
                {
                    GetComponent<Animator>().SetBool("jump", true);
                }
                jumping = false;
            }

            if (attack > 0)
            {
                // Translate works in local space, so the 180° turn above makes the lunge follow
                // the facing. That is 0.25 × 0.1 × 45 ≈ 1.1 units per second.
                transform.Translate(new Vector2(transform.localScale.x * 0.1f, 0) * Time.deltaTime * movingMultiplier);
                attack -= Time.deltaTime;
                axeTrail.SetActive(true);
                axeTrail.transform.parent.GetComponent<CircleCollider2D>().enabled = true;
            }
            else
            {
                GetComponent<Animator>().SetBool("attack", false);
            }
            // After the 0.2 s swing, attack keeps counting below zero. The axe trail and its
            // collider stay on until it passes -0.5, so the hitbox outlasts the swing by about
            // half a second. Attack() can restart the timer at any moment.
            if (attack < -0.5f)
            {
                axeTrail.transform.parent.GetComponent<CircleCollider2D>().enabled = false;
                axeTrail.SetActive(false);
            }
            else if (attack <= 0)
            {
                attack -= Time.deltaTime;
            }

            // This runs only once, because setting deadtimer moves all later frames to the else
            // branch.
            if (health <= 0)
            {
                GetComponent<Rigidbody2D>().isKinematic = true;
                GetComponent<Animator>().SetTrigger("dead");
                soundController.PlaySound("dead", transform.position, 1f);
                deadtimer = 1f;
            }

            if (lockdamageTimer > 0)
            {
                lockdamageTimer -= Time.deltaTime;
            }
            if (onHardSurface == true)
            {
                if (movingLeft == true || movingRight == true)
                {
                    GetComponent<Animator>().SetBool("walk", true);
                }
                else
                {
                    GetComponent<Animator>().SetBool("walk", false);
                }
            }


            if (GetComponent<Animator>().GetBool("walk") == true && onHardSurface == true)
            {
                // A footstep sound plays every 0.25 s while the walk animation is on and the boss
                // is grounded.
                if (stepDelay > 0)
                {
                    stepDelay -= Time.deltaTime;
                }
                else
                {
                    stepDelay = 0.25f;
                    soundController.PlaySound("footstepGround", transform.position, 1f);
                }
            }

            if (movingLock > 0)
            {
                movingLock -= Time.deltaTime;
            }
            // The boss swings only when the player is within 0.9 units and on the side it is
            // walking toward.
            if (distance < 0.9f)
            {
                if (movingLeft == true)
                {
                    if (player.position.x < transform.position.x)
                    {
                        Attack();
                    }
                }
                if (movingRight == true)
                {
                    if (player.position.x > transform.position.x)
                    {
                        Attack();
                    }
                }
            }
            bossLife.transform.position = new Vector2(transform.position.x, transform.position.y + 1);
            // Multiplying by 1.0f makes this a float division. For example, 3 of 10 health gives
            // 0.3 rather than 0.
            bossLife.value = 1.0f * health / startHealth;

        }
        else
        {
            if (deadtimer > 0)
            {
                deadtimer -= Time.deltaTime;
            }
            else
            {
                Application.LoadLevel("mainmenu");
            }
        }

        if (lockdamageTimer > 0)
        {
            lockdamageTimer -= Time.deltaTime;
        }

        // takeDamage sets this to 0.4. Once it drops below zero, it is zeroed and the boss turns,
        // so a hit makes it reverse about 0.4 s later.
        if (damageTimer > 0)
        {
            damageTimer -= Time.deltaTime;
        }
        else if (damageTimer < 0)
        {
            damageTimer = 0;
            changeDir();
        }
    }

    public void Jump()
    {
        // A ground jump needs the boss to be grounded and not already rising fast. Otherwise one
        // air jump is allowed per use of doubleJump, and only when not swinging and vertical speed
        // is under 5. This class only sets doubleJump to true.
        if (onHardSurface == true && GetComponent<Rigidbody2D>().velocity.y < 0.5f)
        {
            jumping = true;
        }
        else
        {
            if (doubleJump == false && attack <= 0)
            {
                if (GetComponent<Rigidbody2D>().velocity.y < 5.0f)
                {
                    // double jump
                    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    jumping = true;
                    doubleJump = true;
                    // The effect is parented to the boss so it follows it, and it is removed after
                    // 0.75 s. A child named groundCheckboss must exist.
                    GameObject effect = Instantiate(doubleJumpEffect, transform.Find("groundCheckboss").position, Quaternion.identity) as GameObject;
                    effect.transform.SetParent(transform);
                    Destroy(effect, 0.75f);
                }
            }
        }

    }

    public void Attack()
    {
        // A swing can start only on the ground. It lasts 0.2 s, counted down in Update.
        if (onHardSurface == true)
        {
            attack = 0.2f;
            GetComponent<Animator>().SetBool("attack", true);
            soundController.PlaySound("attack", transform.position, 1f);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "death")
        {
            health = 0;
        }
        if (coll.gameObject.tag == "bossturn" && movingLock <= 0)
        {
            changeDir();
        }
        if (coll.gameObject.tag == "bossjump" && movingLock <= 0)
        {
            Jump();
			// This short lock stops the same jump zone from firing Jump again on the next contact.
			movingLock = 0.2f;
        }
    }
	void OnTriggerStay2D(Collider2D coll)
	{
		// While the boss stays inside a turn zone, it turns again each time the 1 s lock expires.
		if (coll.gameObject.tag == "bossturn" && movingLock <= 0)
		{
			changeDir();
		}
	}

    public void changeDir()
    {
        // Both flags are toggled, so they stay opposite only if they start opposite.
        movingLeft = !movingLeft;
        movingRight = !movingRight;
        movingLock = 1f;
        if (movingLeft == true)
        {
            transform.localScale = new Vector3(0.25f, 0.25f, -1f);
        }
        else
        {
            transform.localScale = new Vector3(0.25f, 0.25f, 0);
        }
    }

    public void takeDamage()
    {
        damageTimer = 0.4f;
    }
}
