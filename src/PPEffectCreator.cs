/*
 * Spawns a "+N PP" label under the first UIRoot.
 */
using System;
using UnityEngine;

public class PPEffectCreator : MonoBehaviour
{
    public void CreateEffect(int pp, Nullable<Vector3> position = null)
    {
        var effect = Instantiate(Resources.Load("PP Effect", typeof(UILabel))) as UILabel;
        effect.transform.parent = UIRoot.list[0].transform;
        // + binds tighter than ??, so the 0.28 upward offset applies only to the default position.
        effect.transform.position = position ?? transform.position + Vector3.up * 0.28f;
        effect.transform.localScale = Vector3.one;
        effect.text = string.Format("+{0}PP", pp);
    }
}
