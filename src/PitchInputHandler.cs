/*
 * Routes each touch finger to the pitch control it first landed on. A finger that is down but not
 * yet tracked is raycast from the UI camera against the PitchControls layer. A hit on a
 * PitchButton or PitchThumbstick is stored under that finger ID, and the control then gets Press
 * on every frame the finger stays down. When the finger ends or is canceled, the control gets
 * Release and the entry is removed, so the ID can be mapped again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace cyberio {
    public class PitchInputHandler : MonoBehaviour { 
        Touch[] touches;
        LayerMask controlsMask;

        bool startedTouching;
        bool touchingLastFrame;
        Touch lastTouch;

        enum InputType { Thumbstick, Button}
        /// <summary>
        /// Holds either a button or a thumbstick and forwards Press and Release to whichever one it
        /// was built with.
        /// </summary>
        class InputData {
            InputType type;
            PitchButton buttonRef;
            PitchThumbstick thumbstickRef;

            public InputData(PitchButton button) {
                type = InputType.Button;
                buttonRef = button;
            }

            public InputData(PitchThumbstick thumbstick) {
                type = InputType.Thumbstick;
                thumbstickRef = thumbstick;
            }

            public void Press(Touch touch) {
                switch (type) {
                    case InputType.Thumbstick:
                        thumbstickRef.Press(touch);
                        break;
                    case InputType.Button:
                        buttonRef.Press(touch);
                        break;
                     
                }
            }

            public void Release(Touch touch) {
                switch (type) {
                    case InputType.Thumbstick:
                        thumbstickRef.Release(touch);
                        break;
                    case InputType.Button:
                        buttonRef.Release(touch);
                        break;
                     
                }
            }
        }

        /// <summary>
        /// Maps each finger ID to the control that finger is driving; an entry lasts from the
        /// finger's first hit until that finger ends.
        /// </summary>
        Dictionary<int, InputData> currentInputs = new Dictionary<int, InputData>();
        int fingerID;

        InputData currentData;

        void Start() {
            // Only colliders on this layer can be hit, so other scene objects never block the
            // controls.
            controlsMask = LayerMask.GetMask("PitchControls");
        }

        void Update() {
            touches = Input.touches;
            
            RaycastHit hit;

            Camera raycaster = MatchCameraController.instance.UICamera;
            if (MatchCameraController.instance.isInDebugCamMode) {
                raycaster = MatchCameraController.instance.UICamera;
            }

            if (Input.touchCount > 0) {
                foreach (Touch touch in Input.touches) {
                    fingerID = touch.fingerId;
                    // Every phase except Ended and Canceled counts as still held.
                    if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
                        // Only an unmapped finger is raycast. A held finger that slides off its
                        // control keeps driving the same control, while a finger that started on
                        // empty space is tested again each frame and can pick up a control it
                        // moves onto.
                        if (!currentInputs.ContainsKey(fingerID)) {
                            Ray ray = raycaster.ScreenPointToRay(touch.position);
                            if (Physics.Raycast(ray, out hit, Mathf.Infinity, controlsMask)) {
                                // A button on the hit object takes precedence over a thumbstick on
                                // the same object.
                                if (hit.transform.GetComponent<PitchButton>() != null) {
                                    currentInputs.Add(fingerID, new InputData(hit.transform.GetComponent<PitchButton>()));
                                } else if (hit.transform.GetComponent<PitchThumbstick>() != null) {
                                    currentInputs.Add(fingerID, new InputData(hit.transform.GetComponent<PitchThumbstick>()));
                                }
                            }
                        }

                        if (currentInputs.ContainsKey(fingerID)) {
                            currentData = currentInputs[fingerID];
                            // Press is repeated every frame, so receivers need their own guard
                            // against restarting; PitchButton ignores it while already pressed.
                            currentData.Press(touch);
                        }
                    } else {
                        // A finger that never hit a control has no entry and is ignored here.
                        if (currentInputs.ContainsKey(fingerID)) {
                            currentInputs[fingerID].Release(touch);
                            currentInputs.Remove(fingerID);
                        }
                    }
                }
            }
        }
    }
}
