/*
 * Spawns an effect under this object after a delay. Start begins a coroutine that waits waitTime
 * seconds and clones EFPrefab. The clone is stored back into EFPrefab and parented to this object
 * at its local origin.
 */
using UnityEngine;
using System.Collections;

public class EFPlay : MonoBehaviour {
	
	public GameObject EFPrefab;
    public float waitTime = 2f;
	// Use this for initialization
	void Start () {
        StartCoroutine(WaitAndCreate(waitTime));
		
		
	}


    IEnumerator WaitAndCreate(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        createPrefab();
        EFPrefab.transform.parent = this.gameObject.transform;
        EFPrefab.transform.localPosition = new Vector3(0f,0f,0f);
    }
	
	void createPrefab () {	
		EFPrefab = Instantiate(EFPrefab) as GameObject;
	}

    void Update()
    {       
    }
}
