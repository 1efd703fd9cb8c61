/*
 * Moves an object toward a target, 20 units above it, at 200 units per second once a delay has run
 * out. Follow reuses or adds the component and configures it.
 */
using UnityEngine;
public class FollowTarget : MonoBehaviour
{

	public float DelayTime;
	public GameObject Target;
	private Vector3 m_offset = new Vector3(0, 20);
	void Update () {
		// A delay of 0 still counts down for one frame.
		if(DelayTime >= 0)
		{
			DelayTime -= Time.deltaTime;
		}
		else
			transform.position = Vector3.MoveTowards(transform.position , Target.transform.position + m_offset, 200f * Time.deltaTime);
	}
	public static void Follow(GameObject actionObj, GameObject  targetObj, float delayTime)
	{
		FollowTarget theFollow = actionObj.GetComponent<FollowTarget>();
		if(theFollow == null)
			theFollow = actionObj.AddComponent<FollowTarget>();
		theFollow.enabled = true;
		theFollow.Target = targetObj;
		theFollow.DelayTime = delayTime;
	}
	void OnDisable()
	{
		enabled = false;
	}
}
