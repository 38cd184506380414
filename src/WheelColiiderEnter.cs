/*
 * Turns a WheelCollider's ground contact into enter and exit messages sent to whatever object the
 * wheel is standing on, polling every frame.
 */
using UnityEngine;

public class WheelColiiderEnter : MonoBehaviour {
	public WheelCollider wheel;
	public bool hasHit;
	public GameObject target;
	public WheelHit hit;
		// Use this for initialization
	void Start () {
		if (GetComponent<WheelCollider>()!=null)
        {
			wheel = GetComponent<WheelCollider>();
        }
        else
        {
			// Without a WheelCollider the component disables itself, so Update never runs.
			enabled = false;
        }
		target = this.gameObject;
	}

	// Update is called once per frame
	void Update () {

		if (wheel.GetGroundHit(out hit)) {
			// When the wheel moves straight onto a new surface, the old surface gets exit before
			// the new one gets enter.
			if(target!=hit.collider.gameObject)
			{
				if(hasHit)
					target.SendMessage ("OnWheelHitExit", SendMessageOptions.DontRequireReceiver);
				target = hit.collider.gameObject;
				hasHit=false;
			}

			if (!hasHit) {
				hit.collider.gameObject.SendMessage ("OnWheelHitEnter", SendMessageOptions.DontRequireReceiver);
			}
			hasHit=true;
		} else
        {
			if(hasHit)
			{
				target.SendMessage ("OnWheelHitExit", SendMessageOptions.DontRequireReceiver);
			}
			target = this.gameObject;
			hasHit=false;
		}
	}
}
