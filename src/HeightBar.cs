/*
 * Second aiming stage: stores the stopped slider value as the ball's upward height. It then hides
 * this bar and its button and shows the power bar with its button.
 */
using TMPro;
using UnityEngine;

public class HeightBar : BarSlider
{
    [SerializeField] private GameObject powerSlider;
    [SerializeField] private TextMeshProUGUI helpText;
    [SerializeField] private GameObject goButton3;
    protected override void PerformEvent()
    {
        base.PerformEvent();
        Ball.Instance.height = slider.value;

        // Make Power Bar Active
        helpText.SetText("Set Power");
        powerSlider.SetActive(true);
        button.gameObject.SetActive(false);
        goButton3.SetActive(true);
        gameObject.SetActive(false);
    }
}
