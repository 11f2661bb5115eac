/*
 * While shown, fills a comment panel with a random name and comment once per second. The first
 * child text always gets the newest line, and older lines move down to the second and third
 * children. HideComments stops the loop, and lines can repeat because each pick is independent.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class Comments : MonoBehaviour
{
    public static Comments Instance;

    public string[] commentsPool;
    public string[] namesPool;

    private Coroutine scrollRoutine;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowComments()
    {
        scrollRoutine = StartCoroutine(ScrollComment());
    }

    private IEnumerator ScrollComment()
    {
        int prevIdx = -1;
        int prevIdx2 = -1;
        int prevNameIdx = -1;
        int prevNameIdx2 = -1;

        while (true)
        {
            int idx = Random.Range(0, commentsPool.Length);
            int nameIdx = Random.Range(0, namesPool.Length);
            // Rich-text font tags put the name in medium weight and the comment in regular weight.
            transform.GetChild(0).GetComponent<TextMeshProUGUI>().SetText("<font=Roboto-Medium SDF>" + namesPool[nameIdx] + ": <font=Roboto-Regular SDF>" + commentsPool[idx]);

            // On the first tick only child 0 is filled. On the second tick that line moves to
            // child 1, and from the third tick child 2 shows the line from two ticks before.
            if (prevIdx != -1)
            {
                transform.GetChild(1).GetComponent<TextMeshProUGUI>().SetText("<font=Roboto-Medium SDF>" + namesPool[prevNameIdx] + ": <font=Roboto-Regular SDF>" + commentsPool[prevIdx]);
                if (prevIdx2 != -1)
                {
                    transform.GetChild(2).GetComponent<TextMeshProUGUI>().SetText("<font=Roboto-Medium SDF>" + namesPool[prevNameIdx2] + ": <font=Roboto-Regular SDF>" + commentsPool[prevIdx2]);
                }
                prevIdx2 = prevIdx;
                prevNameIdx2 = prevNameIdx;
            }
            prevIdx = idx;
            prevNameIdx = nameIdx;
            yield return new WaitForSeconds(1f);
        }
    }

    public void HideComments()
    {
        if (scrollRoutine != null)
        {
            StopCoroutine(scrollRoutine);
            scrollRoutine = null;
        }
    }
}
