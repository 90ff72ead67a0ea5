/*
 * Plays the assigned animation once and destroys its own GameObject after Time seconds.
 */
using UnityEngine;

public class DestoryAfterAnimation : MonoBehaviour
{
	public Animation Animat;
	public float Time;

	// Use this for initialization
	void Start () 
	{
		Animat.wrapMode = WrapMode.Once;
		Animat.Play();
		Invoke("OnPlayFinish", Time);
	}
	
	void OnPlayFinish () 
	{
		Destroy(this.gameObject);
	}
}
