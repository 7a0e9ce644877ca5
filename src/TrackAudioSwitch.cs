/*
 * Cycles three audio sources as this object's trigger enters markers named "Top", "Ridestart" and
 * "Bottom", going from audio1 to audio2 to audio3 and back to audio1.
 */
using UnityEngine;

public class TrackAudioSwitch : MonoBehaviour {
    public AudioSource audio1;
    public AudioSource audio2;
    public AudioSource audio3;
    static public int score;

    // Use this for initialization
    void Start()
    {
        // Reads the saved "PlayerScore", which is 0 if none was saved; nothing here changes it.
        score = PlayerPrefs.GetInt("PlayerScore");
    }

    void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.name == "Top")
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
        }
    }
}
