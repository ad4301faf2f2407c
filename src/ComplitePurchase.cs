using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it adds nothing but the component.
/// </summary>
public class ComplitePurchase : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
