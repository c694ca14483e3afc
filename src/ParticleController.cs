/*
 * Drifts the object around its starting position each frame and, 9.5 seconds after Awake, hides
 * the first two fog objects in mStartParticleFog, which must therefore hold at least two entries.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour {

	private Vector3 mCenter;
	private Transform mTransform;
	public GameObject[] mStartParticleFog;

	// Use this for initialization
	void Awake () {
		mTransform = transform;
		mCenter = mTransform.position;
		Invoke ("StartParticleFogOff", 9.5f);
	}
	
	// Update is called once per frame
	void Update () {
		// PingPong(t, 1) runs 0 to 1 and back, so x stays within 0.5 of the start; PingPong(t, 2)
		// runs 0 to 2, so y stays within 1.
		mTransform.position = new Vector3
		(
			Mathf.PingPong(Time.time, 1f) + mCenter.x - 0.5f,
			Mathf.PingPong(Time.time, 2f) + mCenter.y - 1f,
			mCenter.z
		);
	}
	
	private void StartParticleFogOff () {
		mStartParticleFog[0].SetActive(false);
		mStartParticleFog[1].SetActive(false);
	}
}
