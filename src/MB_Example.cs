/*
 * Bakes the listed objects into one combined mesh at start, then refreshes it after every frame.
 */
using UnityEngine;
 
public class MB_Example : MonoBehaviour {
	
	public MB2_MeshBaker meshbaker;
	public GameObject[] objsToCombine;
	
	void Start () {		
	meshbaker.AddDeleteGameObjects(objsToCombine,null);
	meshbaker.Apply();
	}
	
	void LateUpdate () {
		meshbaker.UpdateGameObjects(objsToCombine,true);
		meshbaker.Apply(false,true,true,true,false, false,false,false,false);
	}
}
