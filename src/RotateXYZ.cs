/*
 * Spins the object every frame around its local axes at XSpeed, YSpeed and ZSpeed degrees per
 * second, scaled by frame time.
 */
using UnityEngine;

public class RotateXYZ : MonoBehaviour
{
    public float XSpeed;
    public float YSpeed;
    public float ZSpeed;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.Rotate(new Vector3(Time.deltaTime * XSpeed, Time.deltaTime * YSpeed, Time.deltaTime* ZSpeed));
	}
}
