using UnityEngine;

public class IGNORANTCHILD : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		sine = Random.Range(0f,10f);
		localscale = 1;
	}
	
	public float localscale = 1;
	float sine;
	
	// Update is called once per frame
	void Update () {
		
		Vector2 parentscale = transform.parent.localScale;
		// Cancels the parent's scale so this child keeps its own size while pulsing within 10
		// percent. It skips frames when a parent axis is zero to avoid dividing by zero.
		if(Mathf.Abs(parentscale.x) > 0 && Mathf.Abs(parentscale.y) > 0){
			transform.localScale = new Vector3(1/parentscale.x, 1/parentscale.y, 1) * (1 + Mathf.Sin(sine)*0.1f) * localscale;
		
		}
		sine += Time.deltaTime * 4;
	}
}
