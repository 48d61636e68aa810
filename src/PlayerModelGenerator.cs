using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// Builds the figures on the pitch. Without the models, a figure is the bare hierarchy
    /// SeController.GeneratePlayerModel expects: root, pivot (child 0), animated object (its
    /// child 0) holding the mesh (child 0), the goalkeeper gloves (child 1) and the physio case
    /// (child 2), the last two hidden.
    /// </summary>
    public class PlayerModelGenerator : MonoBehaviour
    {
        public FixtureKitHelper kitHelper;

        public GameObject GeneratePlayer(SeFixtureInfo.SePlayerInfo player, PitchPlayerType type, PlayerVisuals visual)
        {
            GameObject root = new GameObject("PlayerModel");
            GameObject pivot = new GameObject("Pivot");
            pivot.transform.SetParent(root.transform, false);
            GameObject animObject = new GameObject("Model");
            animObject.transform.SetParent(pivot.transform, false);
            animObject.AddComponent<Animator>();
            GameObject mesh = new GameObject("Mesh");
            mesh.transform.SetParent(animObject.transform, false);
            mesh.AddComponent<SkinnedMeshRenderer>();
            GameObject gloves = new GameObject("Gloves");
            gloves.transform.SetParent(animObject.transform, false);
            gloves.SetActive(false);
            GameObject physioCase = new GameObject("PhysioCase");
            physioCase.transform.SetParent(animObject.transform, false);
            physioCase.SetActive(false);
            return root;
        }
    }
}
