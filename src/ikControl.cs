/*
 * Drives a player's Final IK components each frame. SetPlayerReference must run before
 * SetupIKController, which fetches AimIK, FullBodyBipedIK and InteractionSystem from the player's
 * animation object and aims the look solver at the shared ball target. LateUpdate depends on both
 * having run. Body IK is fully weighted only during an interaction, and look IK is switched off
 * whenever any of several player or match conditions holds.
 */
using UnityEngine;
using RootMotion.FinalIK;

namespace cyberio{
	[RequireComponent(typeof(Animator))]
	public class IKControl : MonoBehaviour
	{
		private cPlayer currentPlayer;
		private FullBodyBipedIK bodyIK;
		private AimIK lookIK;
		private InteractionSystem interactionSystem;
		public bool onBall;
		public bool isGoalkeeper;
		public bool useLeftHand;
		public enum SavingHand { LEFT, RIGHT, BOTH };
		public SavingHand handToUse = SavingHand.BOTH;
		private SeController seController;

		public void SetPlayerReference(cPlayer player)
		{
			currentPlayer = player;
		}

		public void SetupIKController() {
			seController = SeController.instance;

			lookIK = currentPlayer.currentVisual.playerAnimObject.GetComponent<AimIK>();
			lookIK.enabled = true;
			lookIK.solver.target = SeController.instance.ballLookTarget;

			bodyIK = currentPlayer.currentVisual.playerAnimObject.GetComponent<FullBodyBipedIK>();
			bodyIK.enabled = true;

			interactionSystem = currentPlayer.currentVisual.playerAnimObject.GetComponent<InteractionSystem>();
		}

		void LateUpdate(){
			// Weight is set to exactly 1 or 0, with no blending.
			if (interactionSystem.inInteraction) {
				bodyIK.solver.IKPositionWeight = 1;
			} else {
				bodyIK.solver.IKPositionWeight = 0;
			}
			// Any single true condition disables look IK.
			if (onBall || isGoalkeeper || currentPlayer.isHoldingBall || currentPlayer.isUpset || SeController.instance.refereeVisible || !SeController.instance.IsValidPlayerLookState () || currentPlayer.isSentOff || currentPlayer.isClapping || currentPlayer.isFacingAway||currentPlayer.isFacingTowards||currentPlayer.isCloseToBall) {
				lookIK.enabled = false;
				lookIK.solver.IKPositionWeight = 0;
			} else {
				lookIK.enabled = true;
				lookIK.solver.IKPositionWeight = 1;
			}
		}




		public void Delay(){

		}


		public void TriggerInteraction(BallInteractions.InteractionType type){
			// Always uses the right-foot effector, whatever the interaction type.
			interactionSystem.StartInteraction(FullBodyBipedEffector.RightFoot,BallInteractions.GetInteractionObject(type),true);
		}
	}
}
