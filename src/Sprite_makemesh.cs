using UnityEngine;

/// <summary>
/// Gives a plain prefab (no sprite script, e.g. the fire skill's bullet and floor) its plane mesh.
/// </summary>
public class Sprite_makemesh : MonoBehaviour {
	void Awake () {
		c.setPlaneMesh(gameObject);
	}
}
