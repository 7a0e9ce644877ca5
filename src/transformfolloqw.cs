using UnityEngine;

public class transformfolloqw : MonoBehaviour
{
    public GameObject cube;
    public GameObject cart;

    public int counter;
    void Start()
    {
    }
  
    void Update()
    {
        //If there is a close need on how the hologram should be displayed. Switch Y and Z on All lines of code //
        //The Positon, Rotation, and Scale should not be affected



        Debug.Log(cart.transform.eulerAngles);
        transform.position = cart.transform.position;
        counter++;
       // The fixed 270° X and 180° Y turn is applied in cart's local frame, after cart's own
       // rotation.
       transform.rotation = cart.transform.rotation * Quaternion.Euler(270, 180, 0);
    }
}
