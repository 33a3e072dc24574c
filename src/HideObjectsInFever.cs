/*
 * Hides the listed objects and the tagged objects while a fever is active, and shows them again
 * when it ends. Tagged objects are remembered only if they were found and hidden when the fever
 * started.
 */
using UnityEngine;

public class HideObjectsInFever : MonoBehaviour
{
    public FeverManager feverManager;

    public GameObject[] objects;
    public string[] tags;

    private System.Collections.Generic.List<GameObject> hiddenByTag = new System.Collections.Generic.List<GameObject>();

    void Awake()
    {
        // feverManager must be assigned in the inspector, because Awake subscribes through it
        // directly.
        feverManager.feverStarted += new System.EventHandler (OnFeverStarted);
        feverManager.feverFinished += new System.EventHandler (OnFeverFinished);
    }

    void OnFeverStarted(object sender, System.EventArgs e)
    {
        foreach (var obj in this.objects) {
            obj.SetActive (false);
        }
        foreach (var tag in this.tags) {
            // FindWithTag returns a single object, so at most one object is hidden for each tag.
            // Tags with no active object are skipped.
            var obj = GameObject.FindWithTag (tag);
            if (obj) {
                obj.SetActive (false);
                hiddenByTag.Add (obj);
            }
        }
    }

    void OnFeverFinished(object sender, System.EventArgs e)
    {
        foreach (var obj in this.objects) {
            obj.SetActive (true);
        }
        // Hidden objects can't be found by tag, so the ones hidden at the start are shown again.
        foreach (var obj in this.hiddenByTag) {
            if (obj) {
                obj.SetActive (true);
            }
        }
        // Clearing the list lets the next fever record its own set of objects.
        hiddenByTag.Clear ();
    }
}
