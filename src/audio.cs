/*
 * Does the same three-source audio cycling on track markers, and also keeps a saved counter.
 * Leaving the "Bottom" trigger adds one to the static score and writes it to PlayerPrefs under
 * "PlayerScore".
 */
using UnityEngine;

public class audio : MonoBehaviour {
    public AudioSource audio1;
    public AudioSource audio2;
    public AudioSource audio3;
    static public int score;

    // Use this for initialization
    void Start()
    {
        score = PlayerPrefs.GetInt("PlayerScore");
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Top")
        {
            audio2.Play();
            audio1.Stop();
        }
        if (collision.gameObject.name == "Ridestart")
        {
            audio3.Play();
            audio2.Stop();
        }
        if (collision.gameObject.name == "Bottom")
        {
            audio1.Play();
            audio3.Stop();
            Debug.Log("bottomhiy");
        }
    }
    /// <summary>
    /// Counting on exit adds one per pass through Bottom; for example, a saved 4 becomes 5 and is
    /// stored at once.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.name == "Bottom")
        {
            score++;
            PlayerPrefs.SetInt("PlayerScore", score);
            Debug.Log(score);
        }
       
    }
}
