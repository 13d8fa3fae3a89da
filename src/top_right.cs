/*
 * Sets iswin when an iswin-tagged collider exits this trigger. It is never reset here.
 */
using UnityEngine;

public class top_right : MonoBehaviour {

	public bool iswin;

	// Use this for initialization
	void Start () {
		

	}

	void OnTriggerExit2D(Collider2D other){
		if (other.tag == "iswin") {
			iswin = true;
		}
	}

}
