using UnityEngine;

public class fixedexposure : MonoBehaviour {

	SCON scon;
	void Start () {
		scon = GetComponentInChildren<SCON>();
		// (1/3)/4 gives 1/12, about 0.083.
		scon.Exposure = (1f/3f)/4f;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
