/*
 * Empty component listed under Lurk/Damage Zone, with no data or logic.
 */
using UnityEngine;

[AddComponentMenu("Lurk/Damage Zone")]
public class DamageZone : MonoBehaviour
{
}
