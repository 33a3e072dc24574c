/*
 * Picks the icon that the NarySwitch shows from the screen's long-to-short side ratio, chosen once
 * in Start.
 */
using System;
using UnityEngine;


public class ImobileIconDeviceSwitch : MonoBehaviour
{
  public NarySwitch narySwitch;

  public string iconName;

  public string iconNameForLegacyIphone;

  public string iconNameForIpad;


  static float GetScreenAspectRatio()
  {
    // Only the four fixed orientations are handled; any other value, such as AutoRotation or
    // Unknown, throws.
    switch (Screen.orientation)
    {
      case ScreenOrientation.Portrait:
      case ScreenOrientation.PortraitUpsideDown:
        return ((float)Screen.height / Screen.width);

      case ScreenOrientation.LandscapeLeft:
      case ScreenOrientation.LandscapeRight:
        return ((float)Screen.width / Screen.height);

      default:
        throw new InvalidOperationException("Unexpected error occurred.");
    }
  }


  void Start()
  {
    var aspectRatio = GetScreenAspectRatio();

    // Example: 960 by 640 gives 1.5 and iconNameForLegacyIphone, 1024 by 768 gives about 1.333 and
    // iconNameForIpad, and 1136 by 640 gives about 1.775 and iconName.
    if (Mathf.Approximately(aspectRatio, (3.0f / 2.0f)))
    {
      // レターボックスのあるiPhone 3GS ~ iPhone 4S。アイコン on 画面右上
      narySwitch.SetTargetByName(iconNameForLegacyIphone);
    }
    else if (Mathf.Approximately(aspectRatio, (4.0f / 3.0f)))
    {
      // レターボックスのあるiPad。アイコン on 画面上
      narySwitch.SetTargetByName(iconNameForIpad);
    }
    else
    {
      // レターボックスのないiOS端末（iPhone 5~）とAndroid端末全般。アイコン on 画面上
      narySwitch.SetTargetByName(iconName);
    }
  }
}
