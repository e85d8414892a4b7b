/*
 * Shows the level-complete panel and runs the buttons that leave it. Update polls the static
 * LevelComplete flag, which GamePlay raises when a score target is met. It then freezes time,
 * activates child 5 and clears the flag. Each button sets timeScale back to 1 before it loads a
 * scene.
 */
using UnityEngine;

public class GUIController : MonoBehaviour {

	public static bool LevelComplete;
    public static bool LevelFail;
    public LevelManager obj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(LevelComplete == true)
		{
			Time.timeScale = 0;
			transform.GetChild (5).gameObject.SetActive (true);
			LevelComplete = false;
        }
     
    }

    public void Restart()
    {
        Time.timeScale = 1;
        transform.GetChild(6).gameObject.SetActive(false);
        transform.GetChild(5).gameObject.SetActive(false);
        Application.LoadLevel(1);
    }

    public void Menu()
    {
        Time.timeScale = 1;
        transform.GetChild(5).gameObject.SetActive(false);
        transform.GetChild(6).gameObject.SetActive(false);

        Application.LoadLevel(0);

    }

    public void NextLevel()
    {
        Time.timeScale = 1;
        transform.GetChild(5).gameObject.SetActive(false);
        // Incremented before the reload so that TimerTest reads the next level's number when the
        // scene starts.
        Main_menu.levelNo++;
        Application.LoadLevel(1);

        
    }

}
