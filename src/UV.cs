using UnityEngine;
public class UV :MonoBehaviour{
	public Vector2 m_offset;

	// Use this for initialization
	void Start () {
		renderer.material.SetTextureOffset ("_MainTex",  m_offset);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
