/*
 * Counts Update calls and deactivates its GameObject on the 101st, when the count first exceeds
 * 100.
 */
using UnityEngine;

public class timero : MonoBehaviour
{

    public int counter;
    void Start()
    {

    }
    void Update()
    {
        counter++;
        if (counter > 100)
        {
            gameObject.SetActive(false);
        }
    }
}
