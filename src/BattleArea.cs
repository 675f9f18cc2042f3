/*
 * Empty component listed under Lurk/Battle Area, with no data or logic.
 */
using UnityEngine;

[AddComponentMenu("Lurk/Battle Area")]
public class BattleArea : MonoBehaviour
{
}
