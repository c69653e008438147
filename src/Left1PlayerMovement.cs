using UnityEngine;

public class Left1PlayerMovement : MonoBehaviour {

	private Rigidbody2D PlayerBody;
	public float OriginalX;//_________________________Used for repostioning the player at same place
	private int count = 0;//__________________________Used for counting the frame
	public float rotationResetSpeed;//_________________Used for rotating the player to convinient angle
	public float ForceUp;//____________________________Force used for jumping
	public float ForceRight;//_________________________Force used for heading the ball and Used in sliding
	public float WalkingDirection;//___________________Force for walking
	private Collider2D HitObject;//____________________ball is detected by this
	private Quaternion originalRotationValue;//_________Original rotation value of each player at start
	private Collider2D GroundHit;//_____________________colider which is detected when player touches the ground
	public GameObject Ball;//__________________________The ball
	public static bool Slide;//________________________check for sliding
	private int direction=1;//	__________________________direction in which the player is heading

	public GameObject MovingLeg;
	public GameObject FixedLeg;
	public bool MoveToWardBall = true;


	public float SlideSpeed;//_________________________Used for sliding speed
	public float TimeSpent;//__________________________Used for counting time spent in air between jump for sliding
	private int RotDir;//______________________________Rotation direction of the ball
	private int SlideTime;//___________________________Used for counting time for sliding(time of sliding = 15)
	private bool Hit;//________________________________Hit is true when Ball hits player
	private bool EnableUpForce;//______________________check for enabling jump
	private bool ButtonClick;
	public static bool inAir=true;

	private AudioSource jumpSound;



	// Use this for initialization
	void Start () 
	{
		jumpSound = gameObject.GetComponent<AudioSource>();
		SlideTime = 0;//___________________________________initialising slide Time to 0
		RotDir = 0;//______________________________________initialising rotation direction to ) can be left or right
		OriginalX = transform.position.x;//________________taking note of original X position
		PlayerBody = GetComponent<Rigidbody2D>();//________adding and storing player rigidbody
		originalRotationValue = transform.rotation;//______taking note of original Rotation Position
		Hit = false;//    _________________________________initialising the weather the player is hit to be false
		// The leg starts at zero rotation, so the punch rotations always start from the same pose.
		MovingLeg.transform.eulerAngles = Vector3.zero;
	}
	void Update()
	{
		if (!GlobalValues.isSoundON) {
			// The mute state follows the global sound setting every frame, so a change takes
			// effect mid-match.
			jumpSound.mute = true;
		} 
		else 
		{
			jumpSound.mute = false;
		}

	}
	void OnTriggerEnter2D(Collider2D collider){ }


	void OnCollisionEnter2D(Collision2D collision)
	{
	}


	public void HitTheBall()
	{
		GlobalValues.Start = true;
		// The integer Random.Range excludes its upper bound, so tilt is 0, 1 or 2. Two times in
		// three the player tilts to a random angle between -37.5 and 37.5 degrees; otherwise it
		// straightens up.
		int tilt = Random.Range (0,3);
		if(tilt != 0)
		{
		iTween.RotateTo(this.gameObject,new Vector3(0,0,Random.Range(-37.5f,37.5f)),1f);
		}
		else
		{
			iTween.RotateTo(this.gameObject,new Vector3(0,0,0),1f);
		}
		inAir = true;
		Slide = false;
		RotDir = 0;
		TimeSpent = 0f;
		ButtonClick = true;
		// ButtonClick was just set to true, so the sound always plays here.
		if (ButtonClick)
		{

			jumpSound.Play ();
		}
		// The legs punch in opposite directions, -90 and 90 degrees, over 1.5 seconds.
		iTween.PunchRotation (MovingLeg,new Vector3(0,0,-90),1.5f);
		iTween.PunchRotation (FixedLeg,new Vector3(0,0,90),1.5f);




		// Nothing moves unless onGroundLeft1 is set, so presses in the air only tilt the player
		// and play the sound.
		if (GlobalValues.onGroundLeft1)
		{
			float angle = transform.rotation.eulerAngles.z;
			// eulerAngles.z runs from 0 to 360. The bands 70–120 and 240–300 mean the player is
			// lying on a side. It then gets a sideways push of 5 × ForceRight instead of a jump:
			// ForceRight 2 gives 10.
			if((angle>70f && angle<120f) || (angle>240f && angle<300f))
			{
				PlayerBody.AddForce(Vector2.right * ForceRight*5f, ForceMode2D.Impulse);
			}
			else
			{
				PlayerBody.AddForce(Vector2.up * ForceUp, ForceMode2D.Impulse);
				// ForceRight flips sign on every jump, so successive jumps push alternately right
				// and left. The side push above uses whatever sign is current.
				ForceRight = ForceRight * -1;
				PlayerBody.AddForce(Vector2.right * ForceRight, ForceMode2D.Impulse);
				// Clearing the flag stops repeated jumps until the flag is set again.
				GlobalValues.onGroundLeft1 = false;
			}
		}

	}

	void HitBall ()
	{
		
	}

	public void ButtonRelease()
	{
		jumpSound.Play ();
	}
	void PlayerResetRotation()
	{
	}
}
