/*
 * Mouse-look camera control: each frame the mouse axes are added to stored yaw and pitch angles,
 * which become the absolute rotation, and holding the up arrow moves forward.
 */
using UnityEngine;
public class CameraMovement : MonoBehaviour
{
    private Camera mycam;

    public float speedH = 2f;
    public float speedV = 2f;

    public float speed = 2f;

    private float yaw = 0f;
    private float pitch = 0f;


    // Use this for initialization
    void Start () {
        Debug.Log("CameravaMovement.cs script has started.");    
        mycam = this.GetComponent<Camera>();
    }
   
    // Update is called once per frame
    void Update () {
        yaw += speedH * Input.GetAxis("Mouse X");
        // Subtracted, because a positive x Euler angle tilts the view down in Unity.
        pitch -= speedV * Input.GetAxis("Mouse Y");
        this.transform.eulerAngles = new Vector3(pitch, yaw, 0f);

        if (Input.GetKey("up"))
        {
            // Translate defaults to local space, so this follows where the camera faces, scaled by
            // deltaTime.
            this.transform.Translate(Vector3.forward * Time.deltaTime * speed);

        }


    }
}
