/*
 * Runs the game through static fields that the collider scripts also change. StartGame resets
 * tries and score and shows a room picture. Five seconds later, After5Seconds removes that picture
 * and starts a coroutine that spawns a component every 1.6 seconds. While the game is on, Update
 * raises the time scale and calls GameOver once tries fall below one. GameOver stores a higher
 * score under the "hss" key and reloads the active scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Controller : MonoBehaviour
{
    public static int currentRoom;
    public float gameSpeed = 1f;
    public GameObject RoomPic;
    public bool gameIsOn;
    GameObject instRoom;
    public GameObject ComponentPic;

    public GameObject ob1, ob2, ob3, ob4, ob5, ob6, ob7;
    public Component a;

    public static int currentGameScore;
    public static int highScore;

    /// <summary>
    /// StartGame sets this to 3 and the collider scripts decrement it; Update ends the game once it
    /// drops below 1.
    /// </summary>
    public static int tries;

    void Start()
    {
        
        currentGameScore = 0;
        highScore = PlayerPrefs.GetInt("hss", highScore);
        ob5.SetActive(false);
        ob6.SetActive(false);
        ob7.SetActive(false);

        ob4.GetComponent<Text>().text = highScore.ToString("000000");

    }

    // Update is called once per frame
    void Update()
    {
        if(gameIsOn)
        {
            // The speed grows per frame, so the pace depends on frame rate; for example, 1000
            // frames raise it from 1 to 1.3.
            gameSpeed +=0.0003f;
            Time.timeScale = gameSpeed;
            if(tries<1)
            {
                GameOver();
            }
        }
        else
        {
            ob4.GetComponent<Text>().text = highScore.ToString("000000");
            // Outside play, time runs at normal speed and the high score text is refreshed every
            // frame.
            Time.timeScale = 1f;
        }
    }
    public void StartGame()
    {

        tries = 3;
        currentGameScore = 0;
        ob1.SetActive(false);
        ob2.SetActive(false);
        ob3.SetActive(false);
        ob4.SetActive(false);
        ob5.SetActive(true);

        instRoom = Instantiate(RoomPic, transform.position, transform.rotation);


        Invoke("After5Seconds", 5f);

    }

    public void After5Seconds()
    {
        ob7.SetActive(true);
        ob6.SetActive(true);
        ob5.SetActive(false);

        gameIsOn = true;
        Destroy(instRoom);
        StartCoroutine("InstantiateComp");
    }
    /// <summary>
    /// Spawns at (0,7,0) until gameIsOn turns false; WaitForSeconds uses scaled time, so spawns
    /// come faster as gameSpeed rises.
    /// </summary>
    IEnumerator InstantiateComp()
    {
        while (gameIsOn)
        {
            Instantiate(ComponentPic, new Vector3(0, 7, 0), transform.rotation);
            yield return new WaitForSeconds(1.6f);          
        }
        
    }

    public void GameOver()
    {
        if(currentGameScore>highScore)
        {
            highScore = currentGameScore;
            PlayerPrefs.SetInt("hss", highScore);
        }

        gameIsOn = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        ob6.SetActive(false);
        ob1.SetActive(true);
        ob2.SetActive(true);
        ob3.SetActive(true);
        ob4.SetActive(true);


    }
}
