/*
 * Detects goals and decides what happens next. Each net is a trigger, and its tag picks the side
 * that scores: NetRight credits LeftScore, NetLeft credits RightScore. On a goal it disables the
 * ball script, sets the global goal flags, drops time to quarter speed, colours the goal text and
 * starts goalComplete. That coroutine shows the text and then calls CheckGameEnd, which declares a
 * winner at five goals or otherwise reloads the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class NetsScript : MonoBehaviour
{
    private bool Goal;
    public GameObject OutOfBounds, GoalText;
    public Text textOfGoal;
    // Use this for initialization
    void Start()
    {

        ballscript.enabled = true;
        interAdCounter = 0;
    }
    private int interAdCounter;
    IEnumerator goalComplete()
    {
        GoalText.SetActive(true);
        // WaitForSeconds runs on scaled time, so at the 0.25 time scale set on a goal this pause
        // lasts about four real seconds.
        yield return new WaitForSeconds(1);
        CheckGameEnd();
    }

    // Update is called once per frame
    void Update()
    {
    }
    public ballKicking ballscript;
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name.Contains("Ball"))
        {
            if (this.gameObject.tag == "NetRight")
            {

                // Goal latches per net, so a ball lingering in or re-entering the trigger scores
                // once until the scene reloads and builds a fresh component.
                if (!Goal)
                {
                    ballscript.enabled = false;
                    Goal = true;
                    GlobalValues.LeftScore++;
                    GlobalValues.IsGoal = true;
                    GlobalValues.Right = true;
                    Time.timeScale = 0.25f;
                    // Channel values are written as 0–255 bytes divided by 255, because Unity's
                    // Color takes 0–1 floats.
                    textOfGoal.color = new Color(251f / 255f, 109f / 255f, 114f / 255f, 255f / 255f);
                    StartCoroutine(goalComplete());
                }
            }
            else if (this.gameObject.tag == "NetLeft")
            {
                if (!Goal)
                {
                    ballscript.enabled = false;
                    Goal = true;
                    GlobalValues.RightScore++;
                    GlobalValues.IsGoal = true;
                    GlobalValues.Left = true;
                    Time.timeScale = 0.25f;
                    textOfGoal.color = new Color(137f / 255f, 226f / 255f, 1f, 1f);
                    StartCoroutine(goalComplete());
                }
            }
        }
    }
    bool lockMe;
    public void CheckGameEnd()
    {
        // lockMe blocks repeat calls once a winner has been declared.
        if (!lockMe)
        {
            Debug.Log("checkgameend " + GlobalValues.LeftScore + " " + GlobalValues.RightScore);
            // Left is checked first, so if both scores had reached five the left player would be
            // declared the winner.
            if (GlobalValues.LeftScore >= 5)
            {
                lockMe = true;
                GameCancas.gc.LeftPlayerWon();
            }
            else if (GlobalValues.RightScore >= 5)
            {
                lockMe = true;
                GameCancas.gc.RightPlayerWon();
            }
            else
            {
                GlobalValues.Start = false;
                // The scores are static members of GlobalValues rather than fields of this
                // component, so they survive the scene reload that restarts the next kick-off.
                GameCancas.goalCount++;
                Application.LoadLevel(Application.loadedLevelName);
            }
        }
    }
}
