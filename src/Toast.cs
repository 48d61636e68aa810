using UnityEngine;
using UnityEngine.UI;

namespace cyberio {
    /// <summary>
    /// A short message shown over the screen (UI.getToast, getSaveToast, getMusicToast), hidden
    /// again after a few seconds.
    /// </summary>
    public class Toast : MonoBehaviour {
        public float duration = 3f;
        private float hideAt;

        public void Show(string message) {
            transform.Find("Text").GetComponent<Text>().text = message;
            hideAt = Time.time + duration;
            gameObject.SetActive(true);
        }

        void Update() {
            if (Time.time >= hideAt) gameObject.SetActive(false);
        }
    }
}
