/*
 * Moves this object toward a target at speed units per second until the two positions are equal.
 * On the first moving frame it snaps to a fixed rotation, once only until setOnce re-arms it.
 */
using UnityEngine;

public class moveTo : MonoBehaviour
{
    public Transform target;
    public float speed;
    private bool once=false;

    // Update is called once per frame
    void Update()
    {
        if (target.position != this.transform.position)
        {
            float step = speed * Time.deltaTime;

            // MoveTowards never overshoots, so the object stops exactly on the target.
            this.transform.position = Vector3.MoveTowards(this.transform.position, target.position, step);
            if (!once)
            {
                this.transform.rotation = Quaternion.Euler(10f, 125.953f, 9f);
                once = true;
            }
        }
    }
    public void setOnce()
    {
        this.once = false;
    }
}
