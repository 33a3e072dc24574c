// Stand-in of the Unity engine: AndroidJavaObject/AndroidJavaClass, a device answering the package-version calls.
using System;

namespace UnityEngine
{
  public class AndroidJavaObject
  {
    const string PackageName = "com.example.app";

    readonly string className;

    public AndroidJavaObject(string className, params object[] args) { this.className = className; }

    public T Call<T>(string methodName, params object[] args) { return (T)Answer(methodName, args); }

    public T Get<T>(string fieldName) { return (T)Answer(fieldName, null); }

    public T GetStatic<T>(string fieldName) { return (T)Answer(fieldName, null); }

    object Answer(string member, object[] args)
    {
      switch (className + "." + member)
      {
        case "com.unity3d.player.UnityPlayer.currentActivity": return new AndroidJavaObject("android.app.Activity");
        case "android.app.Activity.getApplicationContext": return new AndroidJavaObject("android.content.Context");
        case "android.content.Context.getPackageName": return PackageName;
        case "android.content.Context.getPackageManager": return new AndroidJavaObject("android.content.pm.PackageManager");
        case "android.content.pm.PackageManager.GET_ACTIVITIES": return 1;
        case "android.content.pm.PackageManager.getPackageInfo":
          if ((string)args[0] != PackageName)
            throw new Exception("android.content.pm.PackageManager$NameNotFoundException: " + args[0]);
          return new AndroidJavaObject("android.content.pm.PackageInfo");
        case "android.content.pm.PackageInfo.versionName":
          return Environment.GetEnvironmentVariable("UNITY_BUNDLE_VERSION") ?? "1.0";
        case "android.content.pm.PackageInfo.versionCode": return 1;
      }
      throw new Exception("java.lang.NoSuchFieldError or NoSuchMethodError: " + className + "." + member);
    }
  }

  public class AndroidJavaClass : AndroidJavaObject
  {
    public AndroidJavaClass(string className) : base(className) { }
  }
}
