/*
 * Steers the Player by writing its _targetPos from the mouse each frame. Mouse position is scaled
 * from 0..1 of the screen to -1..1, multiplied by the limits, then clamped, so a pointer outside
 * the window cannot push the target past the limits. Start must run first, since it caches the
 * transform that Update reads and seeds the target from the current position.
 */
using UnityEngine;

[System.Serializable]
public class ControlsMouse : MonoBehaviour
{
		Transform _thisTransform;
		/// <summary>
		/// Half-width of the steering range; with 4, a pointer at three quarters of the screen
		/// width gives (0.75*2-1)*4 = 2.
		/// </summary>
		public float _limitHorizontal;
		/// <summary>
		/// Half-height of the range, applied to the vertical mouse position in the same way.
		/// </summary>
		public float _limitVertical;
	
		// Use this for initialization
		public virtual void Start ()
		{
				_thisTransform = transform;
				((Player)_thisTransform.GetComponent (typeof(Player))) ._targetPos = _thisTransform.position;
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				((Player)_thisTransform.GetComponent (typeof(Player))) ._targetPos.x = (((Input.mousePosition.x / Screen.width) * 2) - 1) * _limitHorizontal;
				((Player)_thisTransform.GetComponent (typeof(Player))) ._targetPos.y = (((Input.mousePosition.y / Screen.height) * 2) - 1) * _limitVertical;
				((Player)_thisTransform.GetComponent (typeof(Player))) ._targetPos.x = Mathf.Clamp (((Player)_thisTransform.GetComponent (typeof(Player))) ._targetPos.x, -_limitHorizontal, _limitHorizontal);
				((Player)_thisTransform.GetComponent (typeof(Player))) ._targetPos.y = Mathf.Clamp (((Player)_thisTransform.GetComponent (typeof(Player))) ._targetPos.y, -_limitVertical, _limitVertical);
		}
	
		/// <summary>
		/// Draws the same limit rectangle in the editor; Item and Obstacle read _limitVertical from
		/// this component, so the Player needs it.
		/// </summary>
		public virtual void OnDrawGizmos ()
		{
				Gizmos.DrawLine (new Vector3 (-_limitHorizontal, _limitVertical, 0), new Vector3 (_limitHorizontal, _limitVertical, 0));
				Gizmos.DrawLine (new Vector3 (_limitHorizontal, _limitVertical, 0), new Vector3 (_limitHorizontal, -_limitVertical, 0));
				Gizmos.DrawLine (new Vector3 (_limitHorizontal, -_limitVertical, 0), new Vector3 (-_limitHorizontal, -_limitVertical, 0));
				Gizmos.DrawLine (new Vector3 (-_limitHorizontal, -_limitVertical, 0), new Vector3 (-_limitHorizontal, _limitVertical, 0));
		}
}
