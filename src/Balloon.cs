/*
 * Bobs three sprites up and down on one sine wave of height 10, with each later sprite lagging a
 * little behind the one before it.
 */
using UnityEngine;

public class Balloon : MonoBehaviour
{
    public UISprite main;
    public UISprite sub1;
    public UISprite sub2;
    public StateManager iconStateManager;

    private void Update()
    {
        // Scaling time by pi gives one full cycle every two seconds; sub1 lags by pi/10 and sub2
        // by pi/5.
        float time = Mathf.PI * Time.time;
        main.transform.localPosition = new Vector3(0, Mathf.Sin(time) * 10);
        sub1.transform.localPosition = new Vector3(0, Mathf.Sin(time + Mathf.PI / 10) * 10);
        sub2.transform.localPosition = new Vector3(0, Mathf.Sin(time + Mathf.PI / 5) * 10);
    }
}
