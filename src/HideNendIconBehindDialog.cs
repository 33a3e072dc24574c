/*
 * Hides the NendAdIcon on this object while DialogManager has a current dialog, and shows it again
 * once none is open. _hidden limits the calls to those changes.
 */
using UnityEngine;


public class HideNendIconBehindDialog : MonoBehaviour
{
  NendAdIcon _icon;
  bool _hidden;


  void Awake()
  {
    _icon = GetComponent<NendAdIcon>();
  }

  void LateUpdate()
  {
    if (DialogManager.finder.cached.current && !_hidden)
    {
      _icon.Hide();
      _hidden = true;
    }
    else if (!DialogManager.finder.cached.current && _hidden)
    {
      _icon.Show();
      _hidden = false;
    }
  }
}
