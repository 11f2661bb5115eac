/*
 * Last aiming stage: stores the power and starts the run-up that kicks the ball.
 */
using TMPro;
using UnityEngine;

public class PowerBar : BarSlider
{
    [SerializeField] TextMeshProUGUI helpText;
    protected override void PerformEvent()
    {
        base.PerformEvent();
        Ball.Instance.power = slider.value;
        Ball.Instance.PlayerRun();
        // The prompt is reset to the first stage before it is hidden, so it reads correctly when
        // ReadyButton shows it again.
        helpText.SetText("Set Direction");
        helpText.gameObject.SetActive(false);
        button.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
