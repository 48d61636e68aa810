using System.Collections.Generic;
using RootMotion.FinalIK;

namespace cyberio
{
    /// <summary>
    /// The ball's IK interaction targets, registered by the match screen and used by the players'
    /// IK controllers.
    /// </summary>
    public static class BallInteractions
    {
        public enum InteractionType
        {
            CONTROL_BALL,
            PASS_SHORT
        }

        static Dictionary<InteractionType, InteractionObject> interactionObjects = new Dictionary<InteractionType, InteractionObject>();

        public static void RegisterInteractionObject(InteractionType type, InteractionObject interactionObject)
        {
            interactionObjects[type] = interactionObject;
        }

        public static InteractionObject GetInteractionObject(InteractionType type)
        {
            return interactionObjects[type];
        }
    }
}
