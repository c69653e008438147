/*
 * Moves one player. Start caches the Rigidbody2D and AudioSource and records the starting x
 * position and rotation. Update mutes the jump sound each frame while GlobalValues.isSoundON is
 * false. HitTheBall is public and called from outside: it tilts the player with iTween, resets the
 * slide state, plays the jump sound and, only while GlobalValues.onGroundRight1 is true, applies
 * an impulse. ButtonRelease only replays the sound.
 */
using UnityEngine;

public class Right1PlayerMovement : MonoBehaviour
{
    private Rigidbody2D PlayerBody;
    private bool Hit = false;
    public float OriginalX;
    public float rotationResetSpeed;
    public bool MoveToWardBall = true;
    public float ForceUp;
    public float ForceRight;
    public float WalkingDirection;
    private int direction = 1;
    private Quaternion originalRotationValue;
    public GameObject Ball;
    public GameObject MovingLeg;
    public GameObject FixedLeg;
    Collider2D HitObject;
    Collider2D GroundHit;
    public static bool Slide;
    int count;
    public float SlideSpeed;
    int RotDir;
    public float TimeSpent;
    int SlideTime;
    private bool EnableUpForce;
    private bool ButtonClick = false;
    public static bool inAir = true;
    private AudioSource jumpSound;


    // Use this for initialization
    void Start()
    {
        jumpSound = GetComponent<AudioSource>();
        RotDir = 0;
        SlideTime = 0;
        OriginalX = transform.position.x;
        PlayerBody = GetComponent<Rigidbody2D>();
        originalRotationValue = transform.rotation;
        Hit = false;
        // The moving leg starts with zero rotation whatever the scene set.
        MovingLeg.transform.eulerAngles = Vector3.zero;
    }
    private void Update()
    {
        // Polled every frame, so a change to the global effects flag applies at once.
        if (GlobalValues.isSoundON == false)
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

        // Random.Range with ints excludes the upper bound, so tilt is 0, 1 or 2. Two times in
        // three the player tilts to a random angle within ±37.5 degrees over one second. Otherwise
        // it turns back to upright.
        int tilt = Random.Range(0, 3);
        if (tilt != 0)
        {

            iTween.RotateTo(gameObject, new Vector3(0, 0, Random.Range(-37.5f, 37.5f)), 1);
        }
        else
        {
            iTween.RotateTo(gameObject, new Vector3(0, 0, 0), 1);//the moument you are hitting it stop it near to 0

        }


        // Each hit clears the slide state and timer and marks the player as airborne.
        Slide = false;
        RotDir = 0;
        TimeSpent = 0;
        ButtonClick = true;
        inAir = true;
        if(ButtonClick)
        {
            jumpSound.Play();
        }
        if (GlobalValues.onGroundRight1)
        {
            // eulerAngles.z lies in 0 to 360, so these ranges catch a player lying on its side: at
            // 90 it gets a sideways push of five times ForceRight and stays flagged as grounded,
            // while at 10 it jumps.
            float angle = transform.rotation.eulerAngles.z;
            if (((angle > 70f) && (angle < 120f)) || ((angle > 240) && (angle < 300)))
            {
                PlayerBody.AddForce(Vector2.right * ForceRight * 5, ForceMode2D.Impulse);
            }
            else
            {
                PlayerBody.AddForce(Vector2.up * ForceUp, ForceMode2D.Impulse);
                // The sign flips on each jump, so jumps alternate sides: with ForceRight 3, the
                // first jump pushes by -3 and the next by +3.
                ForceRight = ForceRight * -1;
                PlayerBody.AddForce(Vector2.right * ForceRight, ForceMode2D.Impulse);
                // Later hits apply no force until something sets the ground flag back to true.
                GlobalValues.onGroundRight1 = false;
            }
        }
    }

    public void ButtonRelease()
    {
        jumpSound.Play();
    }

    void PlayerResetRotation()
    {
    }
}
