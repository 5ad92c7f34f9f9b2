/*
 * Swaps this object's texture between two images every 0.2 seconds, using a repeating invoke
 * started in Start.
 */
using UnityEngine;

public class staticeffect : MonoBehaviour {

	public Texture2D s1;
	public Texture2D s2;
	bool anim = false;

	void changeBG () {
		// The flag flips before the check, so the first call shows s1.
		anim = !anim;
		if (anim) {
			gameObject.GetComponent<Renderer> ().material.SetTexture ("_MainTex", s1);
		} else {
			gameObject.GetComponent<Renderer> ().material.SetTexture ("_MainTex", s2);
		}

	}
	
	void Start () {
		InvokeRepeating ("changeBG", 0.2f, 0.2f);
	}
	
	void Update () {
		
	}
}
