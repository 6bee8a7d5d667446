/*
 * Turns the object from its starting rotation by mouse screen position: pitch drops by mouse y ×
 * _horizontal and yaw rises by mouse x × _vertical. For example, mouse x 500 at 0.01 gives 5
 * degrees.
 */
using UnityEngine;

public class TiltOrientation : MonoBehaviour {

	public double _horizontal = 0.01f;
	public double _vertical = 0.01f;
	
	private Vector3 _initRotation;
	
	void Start () {
		_initRotation = transform.eulerAngles;
	}
	
	void Update () {
		double aux = _initRotation.x - Input.mousePosition.y * _horizontal;
		Vector3 angles = transform.eulerAngles;
		angles.x = (float)aux;
		transform.eulerAngles = angles;
		
		aux = _initRotation.y + Input.mousePosition.x * _vertical;
		angles = transform.eulerAngles;
		angles.y = (float)aux;
		transform.eulerAngles = angles;
	}
}
