using UnityEngine;

/// <summary>
/// While the player drags the object it follows the pointer in x and y and keeps its z. The scripts
/// start a drag with AddComponent and stop one by destroying this component.
/// </summary>
public class Drag : MonoBehaviour {

	void OnMouseDrag () {
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		transform.position = new Vector3 (point.x, point.y, transform.position.z);
	}
}
