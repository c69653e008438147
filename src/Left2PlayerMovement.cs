/*
 * Drives one physics player that kicks by tilting and jumping. Start caches the rigidbody, audio
 * source, starting x and rotation, and zeroes the moving leg. Update keeps the jump sound's mute
 * in step with the global sound setting. HitTheBall tilts the body, punches both legs and, only
 * while GlobalValues.onGroundLeft2 is set, applies a jump impulse. ButtonRelease plays the jump
 * sound.
 */
using UnityEngine;

public class Left2PlayerMovement : MonoBehaviour
{
    Rigidbody2D PlayerBody;
    Quaternion originalRotationValue;

    public float OriginalX, rotationResetSpeed;

    public float ForceUp, ForceRight, WalkingDirection, SlideSpeed, TimeSpent;
    public GameObject Ball;
    bool Hit;
    Collider2D HitObject;
    Collider2D GroundHit;

    public GameObject MovingLeg;

    public GameObject FixedLeg;

    int RotDir, SlideTime;
    /// <summary>
    /// Static, so every instance of this class shares one Slide and one inAir; inAir starts true
    /// and Slide starts false.
    /// </summary>
    public static bool Slide, inAir = true;

    public bool MoveToWardBall = true;

    bool EnableUpForce;
    bool ButtonClick;

    AudioSource jumpSound;

    int direction = 1;

    private int count;

    // Use this for initialization
    void Start()
    {
        jumpSound = gameObject.GetComponent<AudioSource>();
        SlideTime = 0;
        RotDir = 0;

        OriginalX = transform.position.x;
        PlayerBody = GetComponent<Rigidbody2D>();

        originalRotationValue = transform.rotation;

        Hit = false;

        MovingLeg.transform.eulerAngles = Vector3.zero;
    }

    // Update is called once per frame

    void Update()
    {
        // This is re-checked each frame, so a change to the global sound setting mutes or unmutes
        // the jump on the next frame.
        if (!GlobalValues.isSoundON)
        {
            jumpSound.mute = true;
        }
        else
        {
            jumpSound.mute = false;
        }
    }

    public void HitTheBall()
    {
        // Setting Start marks play as begun; NetsScript.CheckGameEnd sets it back to false before
        // it reloads the scene after a goal.
        GlobalValues.Start = true;
        // Random.Range with ints excludes the upper bound, so tilt is 0, 1 or 2: two in
        // three hits tilt to a random angle within ±37.5 degrees, one in three levels out.
        int tilt = Random.Range(0, 3);
        if (tilt != 0)
        {
            iTween.RotateTo(this.gameObject, new Vector3(0f, 0f, Random.Range(-37.5f, 37.5f)), 1f);
        }
        else
        {
            iTween.RotateTo(this.gameObject, new Vector3(0f, 0f, 0f), 1f);
        }
        inAir = true;
        Slide = false;
        RotDir = 0;
        TimeSpent = 0;
        ButtonClick = true;

        // The punches go in opposite directions, -90 and +90 degrees over 1.5 seconds, so the legs
        // scissor apart and iTween springs them back to their start angles.
        iTween.PunchRotation(MovingLeg, new Vector3(0f, 0f, -90f), 1.5f);
        iTween.PunchRotation(FixedLeg, new Vector3(0f, 0f, 90f), 1.5f);

        // A body tilted near sideways (70–120 or 240–300 degrees) gets a pure push of five times
        // ForceRight and stays flagged as grounded. Any other tilt gets a jump up and sideways,
        // and ForceRight flips sign each time: with ForceRight 3 the first such jump pushes -3,
        // the next +3.
        if (GlobalValues.onGroundLeft2)
        {
            float angle = this.transform.rotation.eulerAngles.z;
            if ((angle > 70 && angle < 120) || (angle > 240 && angle < 300))
            {
                PlayerBody.AddForce(Vector2.right * ForceRight * 5f, ForceMode2D.Impulse);
            }
            else
            {
                PlayerBody.AddForce(Vector2.up * ForceUp, ForceMode2D.Impulse);
                ForceRight = ForceRight * -1;
                PlayerBody.AddForce(Vector2.right * ForceRight, ForceMode2D.Impulse);
                GlobalValues.onGroundLeft2 = false;
            }

        }

    }

    void HitBall()
    {

    }

    public void ButtonRelease()
    {
        jumpSound.Play();
    }

    void PlayerResetRotation()
    {
    }
}
