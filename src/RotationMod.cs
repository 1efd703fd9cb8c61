using UnityEngine;

public class RotationMod : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
    
    }
}
