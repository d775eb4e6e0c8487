using UnityEngine;

public class Rotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns five degrees per second about its local up axis.
        gameObject.transform.Rotate(Vector3.up * Time.deltaTime *5);
    }
}
