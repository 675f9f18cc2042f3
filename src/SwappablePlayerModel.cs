/*
 * Serializable data for one swappable player model: its game object, animation clips and an
 * animation speed multiplier.
 */
using System;
using UnityEngine;

[Serializable]
public class SwappablePlayerModel
{
	public PlayerModelNames modelName;

	public GameObject modelGameObject;

	public AnimationClip idleAnimation;

	public AnimationClip walkAnimation;

	public AnimationClip runAnimation;

	public AnimationClip jumpPoseAnimation;

	public float animationSpeedMultiplier = 1f;
}
