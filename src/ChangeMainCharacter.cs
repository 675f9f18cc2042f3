using UnityEngine;

/// <summary>Swaps the player's shown model and its animation set for another of its swappable models.</summary>
public class ChangeMainCharacter : MonoBehaviour {
	public void DoChangeNow(PlayerModelNames modelName) {
		PlayerController pc = GM.GetPlayerController();
		SwappablePlayerModel model = pc.swappablePlayerModels.Find(m => m.modelName == modelName);
		pc.currentModel.SetActive(false);
		model.modelGameObject.SetActive(true);
		pc.currentModel = model.modelGameObject;
		pc.playerModelName = modelName;
		pc.idleAnimation = model.idleAnimation;
		pc.walkAnimation = model.walkAnimation;
		pc.runAnimation = model.runAnimation;
		pc.jumpPoseAnimation = model.jumpPoseAnimation;
		pc.animModifier = model.animationSpeedMultiplier;
		pc._animation = model.modelGameObject.GetComponent<Animation>();
		GM.GetMasterCamera().playerPrefabName = pc.currentModel.name;
		GM.GetMasterCamera().player = pc.currentModel;
	}
}
