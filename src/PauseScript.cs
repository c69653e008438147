/*
 * Handles the pause panel: Resume hides it and restarts time, Menu restarts time and loads scene
 * 0, and Escape resumes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PauseScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void Resume()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
        SoundManager.current.Play(0, false);
    }

    public void Menu()
    {
        // Time.timeScale is global and outlasts scene loads, so it is reset before leaving.
        Time.timeScale = 1;
        Application.LoadLevel(0);
        SoundManager.current.Play(0, false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Resume();
        }
    }
}
