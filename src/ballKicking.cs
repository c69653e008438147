/*
 * Sits on the ball. On collisions it pushes the ball away from players, pushes it against the
 * motion of legs and plays hit sounds; these handlers act only when this GameObject is named
 * "Ball". In the "two_AI" scene, Start launches PlayAuto, which presses and releases both left
 * players' controls at random times and restarts itself. Update mutes the ball sound each frame
 * while GlobalValues.isSoundON is false.
 */
using UnityEngine;
using System.Collections;

public class ballKicking : MonoBehaviour
{
    public Rigidbody2D ballBody;
    public float speed;
    public GameObject left1;
    public GameObject left2;
    public GameObject right1;
    public GameObject right2;
    private PlayerMovement left1movement;
    private PlayerMovement left2movement;
    private AudioSource ballSound;

    void Start()
    {
        left1movement = left1.GetComponent<PlayerMovement>();
        left2movement = left2.GetComponent<PlayerMovement>();
        ballSound = GetComponent<AudioSource>();
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("two_AI"))
        {
            // Stops any running instance first, so only one PlayAuto is active.
            if (co != null)
            {
                StopCoroutine(co);
            }
            co = PlayAuto();
            StartCoroutine(co);

        }
    }
    private void Update()
    {
        if (GlobalValues.isSoundON == false)
        {
            ballSound.mute = true;
        }
        else
        {
            ballSound.mute = false;
        }
    }


    IEnumerator co;


    /// <summary>
    /// After 0.05 s, draws 0 to 9: values 0 to 6 (seven in ten) give one press and release, and 7
    /// to 9 give a burst of five.
    /// </summary>
    IEnumerator PlayAuto()
    {
        yield return new WaitForSeconds(0.05f);
        int attackMode = Random.Range(0, 10);
        if (attackMode < 7)
        {
            // Two equally likely timings: slow (0.1 to 1 s before the press, 0.1 to 1 s held) or
            // quick (0.01 to 0.5 s before, 0.08 to 0.5 s held).
            int randbool = Random.Range(0, 2);
            if (randbool == 0)
            {
                float time1 = Random.Range(0.1f, 1.0f);
                yield return new WaitForSeconds(time1);
                left1movement.HitTheBall();
                left2movement.HitTheBall();
                float time2 = Random.Range(0.1f, 1.0f);
                yield return new WaitForSeconds(time2);
                left1movement.ButtonRelease();
                left2movement.ButtonRelease();
            }
            else
            {
                float time1 = Random.Range(0.01f, 0.5f);
                yield return new WaitForSeconds(time1);
                left1movement.HitTheBall();
                left2movement.HitTheBall();
                float time2 = Random.Range(0.08f, 0.5f);
                yield return new WaitForSeconds(time2);
                left1movement.ButtonRelease();
                left2movement.ButtonRelease();
            }

        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                left1movement.HitTheBall();
                left2movement.HitTheBall();
                float time2 = Random.Range(0.08f, 0.1f);
                yield return new WaitForSeconds(time2);
                left1movement.ButtonRelease();
                left2movement.ButtonRelease();

                // The pause after release is the gap between this draw and the hold time: a draw
                // of 0.15 with a hold of 0.09 waits 0.06 s, so each press cycle lasts about the
                // drawn time.
                float time1 = Random.Range(0.101f, 0.2f);
                time1 = time1 - time2;
                time1 = Mathf.Abs(time1);
                yield return new WaitForSeconds(time1);

            }
        }

        // Each pass starts a fresh PlayAuto and keeps it in co, so the loop runs while the
        // component is active.
        co = PlayAuto();
        StartCoroutine(co);
    }






    void OnCollisionEnter2D(Collision2D other)
    {
        if (gameObject.name == "Ball" && other.gameObject.tag.Equals("Player"))
        {
            // The vector from player to ball is normalized, so the push has size speed times
            // fixedDeltaTime whatever the distance.
            Vector2 direction = transform.position - other.transform.position;
            direction.Normalize();
            ballBody.AddForce(direction * speed * Time.fixedDeltaTime, ForceMode2D.Impulse);
            // Sound plays only at normal time scale, so a paused game stays silent.
            if (Time.timeScale == 1)
            {
                SoundManager.current.Play(1);
            }
        }
    }

    void OnCollisionExit2D(Collision2D other)
    {
        if (gameObject.name == "Ball" && other.gameObject.tag.Equals("legs"))
        {
            Rigidbody2D otherRigidBody = other.gameObject.GetComponent<Rigidbody2D>();
            // Pushes the ball against the leg's velocity as contact ends; a still leg gives a zero
            // vector and no push.
            Vector3 direction = -otherRigidBody.velocity.normalized * speed * Time.fixedDeltaTime;
            ballBody.AddForce(direction, ForceMode2D.Impulse);
            if (Time.timeScale == 1)
            {
                SoundManager.current.Play(2);
            }
        }
    }
}
