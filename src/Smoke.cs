/*
 * Starts and ends a smoke animation through the Animator triggers Begin and End.
 */
using UnityEngine;

public class Smoke : MonoBehaviour {
	private Animator anim;
	
	void Start() {
		anim = GetComponent<Animator>();
	}
	
	public void Puff() {
		anim.SetTrigger("Begin");
	}
	
	public void Stop() {
		anim.SetTrigger("End");
	}
}
