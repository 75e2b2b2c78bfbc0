/*
 * Shared menu state: anchor transform, pan position, touch phase and last touch point.
 */
using UnityEngine;

public class Menu_Base : MonoBehaviour
{
	public Vector3 game_pan_v;
	public Transform _trans;
	public int touch_n;
	public Vector3 last_mp;
}
