/*
 * On Start, plays the death clip on the parent object at animSpeed and strips the parent's
 * MultiChoiceController and CharacterController.
 */
using UnityEngine;

public class Ork1_killOrk : MonoBehaviour
{
	public AnimationClip deathAnim;

	public float animSpeed = 1f;

	private void Start()
	{
		this.transform.parent.gameObject.animation[this.deathAnim.name].speed = this.animSpeed;
		this.transform.parent.gameObject.animation.Play(this.deathAnim.name);
		Object.Destroy(this.transform.parent.gameObject.GetComponent<MultiChoiceController>());
		Object.Destroy(this.transform.parent.gameObject.GetComponent<CharacterController>());
	}
}
