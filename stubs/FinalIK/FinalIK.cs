// Stand-in for Final IK (namespaces RootMotion, RootMotion.FinalIK): the IK components the game puts on
// a player's animated model. Purely visual: there is no skeleton to solve, so the solvers only hold the
// values the game sets, and no interaction ever plays.
using UnityEngine;

namespace RootMotion.FinalIK {
    public class IKSolver {
        public float IKPositionWeight = 1f;
    }

    public class IKSolverAim : IKSolver {
        public Transform target;
    }

    public class AimIK : MonoBehaviour {
        public IKSolverAim solver = new IKSolverAim();
    }

    public class FullBodyBipedIK : MonoBehaviour {
        public IKSolver solver = new IKSolver();
    }

    public enum FullBodyBipedEffector {
        RightFoot
    }

    public class InteractionObject : MonoBehaviour {
    }

    public class InteractionSystem : MonoBehaviour {
        /// <summary>True while an interaction plays; none ever plays here.</summary>
        public bool inInteraction {
            get { return false; }
        }

        /// <summary>Returns whether the interaction started; there is no animation to play, so it never does.</summary>
        public bool StartInteraction(FullBodyBipedEffector effector, InteractionObject interactionObject, bool interrupt) {
            return false;
        }
    }
}
