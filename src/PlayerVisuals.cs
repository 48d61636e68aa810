using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// A figure on the pitch and its parts. playerHeight is the fixture height, which the engine
    /// reads through meConst.GetPlayerHeight.
    /// </summary>
    public class PlayerVisuals
    {
        public float playerHeight;
        public GameObject playerObject;
        public GameObject playerPivot;
        public GameObject playerAnimObject;
        public Animator playerAnimator;
        public SkinnedMeshRenderer playerMesh;
        public IKControl playerIK;
        public GameObject playerDetails;
        public PlayerDetailsCircleController playerCircle;
    }
}
