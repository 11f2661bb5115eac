/*
 * First aiming stage: stores the stopped slider value as the ball's sideways direction. It then
 * hides this bar and its button and shows the height bar with its own button.
 */
using TMPro;
using UnityEngine;

public class DirectionBar : BarSlider
{
    [SerializeField] private GameObject heightSlider;
    [SerializeField] private TextMeshProUGUI helpText;
    [SerializeField] private GameObject goButton2;

    protected override void PerformEvent()
    {
        base.PerformEvent();
        Ball.Instance.direction = slider.value;

        // Make Height Bar Active
        helpText.SetText("Set Height");
        heightSlider.SetActive(true);
        button.gameObject.SetActive(false);
        goButton2.SetActive(true);
        gameObject.SetActive(false);
    }
}
