using UnityEngine;
public class UnityInvokeRunScript : View
{
    // Use this for initialization
    public UnityInvokeRunScript()
        : base()
    {
    }

    // Update is called once per frame
    void Update()
    {
        ResponeInvoker.Instance.DO();
        RequestInvoker.Instance.DO();
    }
}
