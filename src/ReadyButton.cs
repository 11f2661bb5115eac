/*
 * Starts each attempt on click. It picks a random track number, plays that track's light music,
 * and shows the help text, the direction bar and its button. It then hides itself until ResetShot
 * shows it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadyButton : MonoBehaviour
{
    private Button button;
    [SerializeField] private GameObject directionSlider;
    [SerializeField] private GameObject goButton1;
    [SerializeField] private GameObject helpText;
    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(PlayRandomMusic);
    }

    private void PlayRandomMusic()
    {
        // The integer Random.Range excludes the upper bound, so this gives track numbers 1 through
        // 6.
        GameManager.Instance.musicIndex = Random.Range(1, Constants.TOTAL_BEATS + 1);
        AudioManager.Instance.PlayMusic(Constants.LIGHT_SOUND + GameManager.Instance.musicIndex);

        // Hide Ready Button and Show direction slider
        helpText.SetActive(true);
        directionSlider.SetActive(true);
        goButton1.SetActive(true);
        gameObject.SetActive(false);
    }
}
