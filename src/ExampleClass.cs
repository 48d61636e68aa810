using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// The match screen's debug log holder (added to the SeController's object on Android builds);
    /// it holds nothing here.
    /// </summary>
    public class ExampleClass : MonoBehaviour
    {
    }
}
