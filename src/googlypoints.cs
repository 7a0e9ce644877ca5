/*
 * Drives a star-collecting HUD. It counts whole seconds since the level loaded and shows a
 * 60-second countdown. Each "Star" trigger entered before the count passes 60 adds a point. The
 * best score is kept under the PlayerPrefs key "Score".
 */
using UnityEngine;
using UnityEngine.UI;

public class googlypoints : MonoBehaviour {
    private Text pointsText;
    private Text timerText;
    private Text highscoreText;
    public int counter;
	public static int score;

	public GameObject texter;
	public GameObject texter1;
	public GameObject texter2;
	public GameObject star1;
	public GameObject star2;

    public GameObject Cartmodel;

    public bool stared;


    // Use this for initialization
    void Start () {
		score = 0;
		pointsText = texter.GetComponent<Text>();
        timerText = texter1.GetComponent<Text>();
		highscoreText = texter2.GetComponent<Text>();

        stared = false;

		texter.SetActive(false);
        texter1.SetActive(false);
        star1.SetActive(false);
		star2.SetActive(false);
		texter2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// The cast truncates; for example, 12.9 seconds becomes 12.
		counter = (int)Time.timeSinceLevelLoad;
		pointsText.text = "Star Points: " + score;
		highscoreText.text = "Star Highscore: " + PlayerPrefs.GetInt("Score");

        // The countdown shows 60 down to 0 and then freezes at 0.
        if(counter < 61)
        {
            timerText.text = "Star Timer: " + (60 - counter);
        }

	    // The high score is saved as soon as it is beaten, not at the end of the round.
	    if(score > PlayerPrefs.GetInt("Score"))
        {
            PlayerPrefs.SetInt("Score", score);
        }

    }

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Star" && counter < 61)
		{
			score++;
			Debug.Log("Hit");
            Cartmodel.GetComponent<AudioSource>().Play();
		}
	}

	public void starof()
	{
		// stared starts false with the star UI hidden, so the first call shows it and the second hides it.
		stared = !stared;
		if (stared)
		{
			texter.SetActive(true);
			texter1.SetActive(true);
			texter2.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(true);
		}
		else
		{
			texter.SetActive(false);
			texter1.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(false);
			texter2.SetActive(false);
		}
	}
}
