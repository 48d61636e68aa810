/*
 * Drives one on-screen match control that can be pressed by touch through Press and Release, or by
 * a keyboard key that it feeds through the same methods with an empty Touch. Holdable buttons
 * other than Tackle claim the shared MatchPowerBar on press, pull a charge value from it every
 * frame while held, and hand it back on release. Visibility changes and the needsResetting flag
 * let other code end a hold from outside Update.
 */
using UnityEngine;
using UnityEngine.UI;

namespace cyberio {
    [RequireComponent(typeof(BoxCollider))]
    public class PitchButton : MonoBehaviour {
        public bool usable = true;
        [Space]
        public bool allowKeyboardInput = true;
        public KeyCode key = KeyCode.None;
        
        [Space]
        public ButtonType type;
        [Space]
        public bool holdable;

        /// <summary>
        /// This hold duration is passed to the power bar as the time needed for a full charge.
        /// </summary>
        [Range(0.1f, 2.0f)]
        float maxHoldTime = 0.6f;

        float timeHeld;
        float power;

        bool pressed;

        Image progressBar;

        /// <summary>
        /// Other code sets this to request a Reset on the next Update.
        /// </summary>
        [HideInInspector]
        public bool needsResetting;

        /// <summary>
        /// This is set when the button becomes visible while its key is already down, so the key-up
        /// from that earlier hold is swallowed instead of calling Release.
        /// </summary>
        bool ignoreRelease;

        void Start() {
            if (transform.GetComponent<CanvasGroup>() != null) {
                // The button is faded to half opacity when usable and to 0.2 when not.
                transform.GetComponent<CanvasGroup>().alpha = usable ? 0.5f : 0.2f;
            }

            if (transform.Find("Keyboard") != null) {
                transform.Find("Keyboard").GetComponent<Text>().text = key.ToString();
                transform.Find("Keyboard").gameObject.SetActive(false);
            }

            
            // Labels the Function child with translated text; types not listed here keep whatever
            // text the child already has.
            switch (type) {
                case ButtonType.ThroughBall:
                    transform.Find("Function").GetComponent<Text>().text = Translation.GetText("string-ability-through-ball");
                    break;
                case ButtonType.Pass:
                    transform.Find("Function").GetComponent<Text>().text = Translation.GetText("string-match-pass");
                    break;
                case ButtonType.Shoot:
                    transform.Find("Function").GetComponent<Text>().text = Translation.GetText("string-match-shoot");
                    break;
                case ButtonType.SwitchPlayer:
                    transform.Find("Function").GetComponent<Text>().text = Translation.GetText("string-match-switch-player");
                    break;
                case ButtonType.Tackle:
                    transform.Find("Function").GetComponent<Text>().text = Translation.GetText("string-match-tackle");
                    break;
                case ButtonType.Slide:
                     transform.Find("Function").GetComponent<Text>().text = Translation.GetText("string-match-slide-tackle");
                    break;
            }
        }

        void Update() {
            if (needsResetting) {
                Reset();
                needsResetting = false;
            }

            if (usable) {
                if (allowKeyboardInput) {
                    if (Input.GetKeyDown(key)) {
                        // A default Touch stands in for a finger, so keyboard and touch share
                        // Press and Release.
                        Press(new Touch());
                        ignoreRelease = false;
                    }
                    if (Input.GetKeyUp(key)) {
                        if (!ignoreRelease) {
                            Release(new Touch());
                        } else {
                            ignoreRelease = false;
                        }
                    }
                }

                // Runs every frame while held; Tackle never feeds the bar, even when marked
                // holdable.
                if (holdable && pressed) {
                    if (type != ButtonType.Tackle) {
                        power = MatchPowerBar.instance.Increase(type, Time.deltaTime);
                    }
                }
            }
        }

        public void Press(Touch touch) {
            // PitchInputHandler calls Press on every frame a finger stays down, so this guard
            // keeps the bar from restarting from zero each frame.
            if (!pressed) {
                timeHeld = 0;
                pressed = true;
                
                if (holdable) {
                    MatchPowerBar.instance.StartFilling(type, maxHoldTime);
                }
            }
        }

        public void Release(Touch touch) {
            Reset();
        }

        public void Reset() {
            pressed = false;

             // Tackle is skipped here to match Update, which never charges the bar for it.
             if (holdable) {
                 if (type != ButtonType.Tackle) {
                     MatchPowerBar.instance.FinishFilling();
                 }
             }
        }

        public void DoButtonAction() {

        }

        public void SetVisible (bool visible)
        {
            // An inactive object gets no Update calls, so a key released while the button is
            // hidden would never be seen.
            gameObject.SetActive(visible);

            if (visible) {
                if (Input.GetKey(key)) {
                    ignoreRelease = true;
                }
            } else {
                // Ending the hold now keeps pressed from staying true after a key-up that the
                // hidden button cannot see.
                if (Input.GetKey(key)) {
                    Reset();
                }
            }
        }
    }
}
