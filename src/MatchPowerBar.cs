/*
 * Shows one shared charge bar that a single holdable button type can claim at a time. StartFilling
 * records the claiming button type and its maximum hold time. Increase is then fed frame time by
 * that button and returns the curved fill level. FinishFilling hides the bar and drops the claim,
 * and calls from any other type leave the bar untouched and return 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchPowerBar : MonoBehaviour {
    Image barFill;

    CanvasGroup cg;

    public static MatchPowerBar instance;

    float timeFilling;
    float deadZoneTime = 0.15f;

    float maxHoldTime;

    public float fillAmount;

    ButtonType currentType;

    /// <summary>
    /// The first instance becomes the shared one; a later copy destroys its own game object.
    /// </summary>
    void Awake() {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy(gameObject);
        }

        barFill = transform.Find("Fill").GetComponent<Image>();
        cg = GetComponent<CanvasGroup>();
    }

    public void StartFilling(ButtonType newType, float maxFillTime) {
        timeFilling = 0;
        currentType = newType;
        maxHoldTime = maxFillTime;
    }

    public float Increase(ButtonType typeRequesting, float timeIncrease) {
        if (currentType == typeRequesting) {
            // increase and clamp power
            if (timeFilling < maxHoldTime) {
                timeFilling = Mathf.Clamp(timeFilling + timeIncrease, 0f, maxHoldTime);
            } else {
                timeFilling = maxHoldTime;
            }

            // Example with maxHoldTime 0.6: timeFilling 0.375 gives (0.225/0.45)^1.5 ≈ 0.354.
            // Anything up to 0.15 s shows a visible but empty bar.
            if (timeFilling > deadZoneTime) {
                fillAmount = Mathf.Pow((timeFilling - deadZoneTime)/(maxHoldTime-deadZoneTime), 1.5f);
                cg.alpha = 1;
            } else {
                fillAmount = 0;
                cg.alpha = 1;
            }

            barFill.fillAmount = fillAmount;

            return fillAmount;
        } else {
            return 0;
        }
    }

    public void FinishFilling() {
        // Resetting to Unset stops later Increase calls from the previous button from moving the
        // bar.
        currentType = ButtonType.Unset;
        cg.alpha = 0;
        timeFilling = 0;
    }
}
