// Stand-in for UnityEngine.UI: the components keep their state (text, colour, sprite, listeners ...);
// nothing is drawn. Button.onClick is raised by the host ("click PATH") or a test with onClick.Invoke().
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
    public abstract class Graphic : UIBehaviour {
        public Color color { get; set; } = Color.white;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic {
        float m_fillAmount = 1f;

        public Sprite sprite { get; set; }

        /// <summary>0..1 (clamped, as Unity does).</summary>
        public float fillAmount {
            get => m_fillAmount;
            set => m_fillAmount = Mathf.Clamp01(value);
        }
    }

    public class Text : MaskableGraphic {
        public string text { get; set; } = "";
        public bool resizeTextForBestFit { get; set; }
    }

    public class Selectable : UIBehaviour {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable { }

    public class CanvasScaler : UIBehaviour {
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
    }
}
