/*
 * Base for the direction, height and power bars. The slider sweeps back and forth between its
 * minimum and maximum until the button is pressed, and subclasses read slider.value in
 * PerformEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarSlider : MonoBehaviour
{
    protected Slider slider;
    private float sliderValue;

    [SerializeField] protected Button button;
    [SerializeField] private float increament;
    private bool isIncreasing;

    // Start is called before the first frame update
    protected void Start()
    {
        slider = GetComponent<Slider>();
        sliderValue = slider.minValue;
        isIncreasing = true;
        button.onClick.AddListener(PerformEvent);
    }

    // Update is called once per frame
    protected void Update()
    {
        if (isIncreasing)
        {
            // Moves at increament units per second, so with a range of 0 to 1 and increament 2 one
            // sweep takes half a second. Overshoot is clamped to the end before the direction
            // reverses.
            sliderValue += increament * Time.deltaTime;
            if (sliderValue > slider.maxValue)
            {
                sliderValue = slider.maxValue;
                isIncreasing = false;
            }
            slider.value = sliderValue;
        }
        else
        {
            sliderValue -= increament * Time.deltaTime;
            if (sliderValue < slider.minValue)
            {
                sliderValue = slider.minValue;
                isIncreasing = true;
            }
            slider.value = sliderValue;
        }
    }

    protected virtual void PerformEvent()
    {
        // Only the backing value is reset, so slider.value still holds the stopped position for
        // overrides that read it after this call.
        sliderValue = slider.minValue;
        isIncreasing = true;
    }
}
