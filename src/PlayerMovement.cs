/*
 * Controls a two-legged physics player for either side of the pitch. Start caps the global 2D
 * physics speeds and caches components. It also reads the object name for side ("Left") and player
 * type ("1"), and for type-1 players it starts the recurring RandJump hops. A press, HitTheBall,
 * faces the player toward the ball, picks a lean band, swings the hinged legs open and applies a
 * jump impulse. ButtonRelease closes the legs and clears ButtonClick, so presses and releases must
 * alternate. FixedUpdate torques the body toward the chosen lean band on every physics step.
 * onGround and offGround are public; this class only clears them in Awake and reads them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    Rigidbody2D PlayerBody;
    Quaternion originalRotationValue;
    public bool onGround, offGround;

    public float OriginalX, rotationResetSpeed;

    public float ForceUp, ForceRight, WalkingDirection, SlideSpeed, TimeSpent;
    public GameObject ball;
    private int count;
    int RotDir, SlideTime;
    bool Hit;
    bool EnableUpForce;
    public static bool Slide, inAir = true;

    public bool MoveToWardBall = true;

    bool ButtonClick;

    AudioSource jumpSound;
    public HingeJoint2D hing1;
    public HingeJoint2D hing2;
    public bool isAutoMode;
    int direction = 1;
    bool dir;
    bool isLeft;
    JointAngleLimits2D joint1;
    JointAngleLimits2D joint2;
    bool isPlayer1;
    bool newDir;
    IEnumerator co;

    public float rightkickStrength = 20;
    public float leftkickStrength = 20;
    Vector2 fDir = Vector2.zero;
    float timeD;

    void Awake()
    {
        onGround = false;
        offGround = false;
    }
    // Use this for initialization
    void Start()
    {
        // These Physics2D limits are global, so they cap the per-step movement and rotation of
        // every 2D body in the scene, not just this one.
        Physics2D.maxTranslationSpeed = 2;
        Physics2D.maxRotationSpeed = 2;
        jumpSound = gameObject.GetComponent<AudioSource>();
        RotDir = 0;
        SlideTime = 0;

        OriginalX = transform.position.x;
        PlayerBody = gameObject.GetComponent<Rigidbody2D>();

        originalRotationValue = transform.rotation;

        Hit = false;

        // In the "two_AI" scene, any player whose name contains "Left" is flagged for auto mode.
        if (SceneManager.GetActiveScene().name.Equals("two_AI") && name.Contains("Left"))
        {
            isAutoMode = true;
        }
        Physics2D.maxRotationSpeed = 2;

        // Left-side players start facing right with the 20–30 degree lean. Right-side players
        // start facing left with the 335–355 lean.
        if (name.Contains("Left"))
        {
            dir = true;
            isLeft = true;
            newDir = false;
        }
        else
        {
            dir = false;
            isLeft = false;
            newDir = true;
        }
        if (name.Contains("1"))
        {
            isPlayer1 = true;
        }
        else
        {
            isPlayer1 = false;
        }
        // JointAngleLimits2D is a struct, so these are copies; LegsAnimation and ButtonRelease
        // edit them and then write them back through hing.limits.
        joint1 = hing1.limits;
        joint2 = hing2.limits;

        if (isPlayer1)
        {
            // Invoke calls methods by name, and RandJump re-invokes itself, so this one call
            // starts an endless hop loop.
            Invoke("RandJump", 1);
        }
    }

    IEnumerator PlayAuto()
    {
        yield return new WaitForSeconds(0.05f);
        // Random.Range with ints gives 0–9, so values 0–6 (70%) make a single press and 7–9 (30%)
        // make a burst of five quick taps.
        int attackMode = Random.Range(0, 10);

        if (attackMode < 7)
        {
            // When the ball is to the left (dir false), the delays are longer (0.1–1 s) than when
            // it is to the right (0.01–0.5 s).
            if (!dir)
            {
                float time1 = Random.Range(0.1f, 1f);
                yield return new WaitForSeconds(time1);
                HitTheBall();
                float time2 = Random.Range(0.1f, 1f);
                yield return new WaitForSeconds(time2);
                ButtonRelease();
            }
            else
            {
                float time1 = Random.Range(0.01f, 0.5f);
                yield return new WaitForSeconds(time1);
                HitTheBall();
                float time2 = Random.Range(0.08f, 0.5f);
                yield return new WaitForSeconds(time2);
                ButtonRelease();
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                HitTheBall();
                float time2 = Random.Range(0.08f, 0.1f);
                yield return new WaitForSeconds(time2);
                ButtonRelease();
                float time1 = Random.Range(0.101f, 0.2f);
                // The gap after each tap is the absolute difference of the two random times: with
                // time1 0.15 and time2 0.09, the wait is 0.06 s.
                time1 -= time2;
                time1 = Mathf.Abs(time1);
                yield return new WaitForSeconds(time1);
            }

        }

        // Once started, the routine starts a fresh copy of itself after every round, so it loops
        // until stopped. co holds the latest copy, so StopCoroutine(co) can halt it.
        co = PlayAuto();
        StartCoroutine(co);
    }

    void RandJump()
    {
        // A hop happens only on the ground while no press is held, and it uses twice ForceUp
        // straight up; the next try is scheduled either way, 1–3 s later.
        if (onGround && !ButtonClick)
        {
            PlayerBody.AddForce(new Vector2(0, 1f) * ForceUp * 2f, ForceMode2D.Impulse);
        }
        Invoke("RandJump", Random.Range(1f, 3f));
    }
    // Update is called once per frame

    void FixedUpdate()
    {
        // Torque keeps the body leaning inside a band: 335 to 355 degrees (a slight right tilt)
        // when newDir is set, otherwise 20 to 30 degrees. Angles from 180 up lean right, so the
        // torque turns the body the short way round to its band.
        if (newDir)
        {
            if (PlayerBody.transform.localEulerAngles.z < 335 && PlayerBody.transform.localEulerAngles.z >= 180)
            {
                PlayerBody.AddTorque(100f);
            }
            else if (PlayerBody.transform.localEulerAngles.z > 355 || PlayerBody.transform.localEulerAngles.z < 180)
            {
                PlayerBody.AddTorque(-100f);
            }
        }
        else
        {
            if (PlayerBody.transform.localEulerAngles.z < 20 || PlayerBody.transform.localEulerAngles.z >= 180)
            {
                PlayerBody.AddTorque(100f);
            }
            else if (PlayerBody.transform.localEulerAngles.z > 30)
            {
                PlayerBody.AddTorque(-100f);
            }

        }
    }

    void LegsAnimation()
    {
        // The limits open in opposite directions, 0 to rightkickStrength and -leftkickStrength to
        // 0, so with the motors on the two legs swing apart.
        joint1.min = 0;
        joint1.max = rightkickStrength;
        joint2.min = -leftkickStrength;
        joint2.max = 0;
        hing1.useMotor = true;
        hing2.useMotor = true;
        hing1.limits = joint1;
        hing2.limits = joint2;
    }

    void Player1Animation()
    {
        fDir = ball.transform.position - transform.position;
        // A unit vector toward the ball scaled by ForceUp. With the ball offset (3,4) and ForceUp
        // 10, it gives (6,8), magnitude 10, and each component is capped at ForceUp.
        Vector3 aimedJump = fDir.normalized * ForceUp;
        if (aimedJump.x >= ForceUp)
        {
            aimedJump.x = ForceUp;
        }
        if (aimedJump.y >= ForceUp)
        {
            aimedJump.y = ForceUp;
        }

        if (onGround || offGround)
        {
            if (onGround)
            {
                // The aimed jump fires only when the ball is on the side the player faced at
                // start: right for left-side players, left for right-side ones. Otherwise the
                // Player2Animation jump is used.
                if (!isLeft)
                {
                    if (!dir)
                    {
                        PlayerBody.AddForce(aimedJump, ForceMode2D.Impulse);
                        // The magnitude equals ForceUp unless the ball sits exactly on the player.
                        // So with ForceUp below 5 the player gets both the aimed impulse and a
                        // Player2Animation impulse.
                        if (aimedJump.magnitude < 5)
                        {
                            Player2Animation();
                        }
                    }
                    else
                    {
                        Player2Animation();
                    }
                }
                else
                {
                    if (dir)
                    {
                        PlayerBody.AddForce(aimedJump, ForceMode2D.Impulse);
                        if (aimedJump.magnitude < 5)
                        {
                            Player2Animation();
                        }
                    }
                    else
                    {
                        Player2Animation();
                    }
                }
            }
        }
    }

    void Player2Animation()
    {
        float xDir = ball.transform.position.x - transform.position.x;
        float yDir = ball.transform.position.y - transform.position.y;

        // The branch is chosen by where the ball is. A ball within 2 units horizontally and below
        // the player gets a low push toward it, (1.5, 0.5)×ForceUp, when the player faces its
        // start direction, and (1, 1.5) otherwise. Any other ball gets a high jump of (1, 2). With
        // ForceUp 10 and dir false, the low push is (-15, 5).
        if (Mathf.Abs(xDir) < 2 && yDir < 0)
        {
            if (isLeft && dir)
            {
                if (onGround)
                {
                    PlayerBody.AddForce(new Vector2(dir ? 1.5f : -1.5f, 0.5f) * ForceUp, ForceMode2D.Impulse);
                }
            }
            else if (!isLeft && !dir)
            {
                if (onGround)
                {
                    PlayerBody.AddForce(new Vector2(dir ? 1.5f : -1.5f, 0.5f) * ForceUp, ForceMode2D.Impulse);
                }
            }
            else
            {
                if (onGround)
                {
                    PlayerBody.AddForce(new Vector2(dir ? 1f : -1f, 1.5f) * ForceUp, ForceMode2D.Impulse);
                }
            }
        }
        else
        {
            if (onGround)
            {
                PlayerBody.AddForce(new Vector2(dir ? 1f : -1f, 2f) * ForceUp, ForceMode2D.Impulse);
            }
        }
    }

    void Player2Defensive()
    {
        if (isLeft)
        {
            if (ball.transform.position.x > 0)
            {

            }
        }
        else
        {

        }
    }

    public void HitTheBall()
    {
        // ButtonClick stays true until ButtonRelease, so a repeated press without a release is
        // ignored.
        if (!ButtonClick)
        {
            ButtonClick = true;
            timeD = Time.time;
            // A ball at exactly the same x counts as being to the left (dir false).
            if (ball.transform.position.x > transform.position.x)
            {
                dir = true;
            }
            else
            {
                dir = false;
            }
            // The lean band changes only when the ball is more than 2 units away horizontally.
            // Inside that range the previous band is kept, and left and right players map the same
            // ball side to opposite bands.
            if (isLeft)
            {
                if (ball.transform.position.x > transform.position.x + 2)
                {
                    newDir = true;
                }
                else if (ball.transform.position.x < transform.position.x - 2)
                {
                    newDir = false;
                }
            }
            else
            {
                if (ball.transform.position.x > transform.position.x + 2)
                {
                    newDir = false;
                }
                else if (ball.transform.position.x < transform.position.x - 2)
                {
                    newDir = true;
                }
            }
            GlobalValues.Start = true;
            LegsAnimation();
            if (isPlayer1)
            {
                Player1Animation();
            }
            else
            {
                Player2Animation();
            }
        }

    }

    public void ButtonRelease()
    {
        // Zero-width limits with the motors off hold both legs at 0 degrees. Clearing ButtonClick
        // lets the next press through and lets RandJump hop again.
        joint1.min = 0;
        joint1.max = 0;
        joint2.min = 0;
        joint2.max = 0;
        hing1.useMotor = false;
        hing2.useMotor = false;
        hing1.limits = joint1;
        hing2.limits = joint2;
        ButtonClick = false;
    }

    void PlayerResetRotation()
    {
    }
}
