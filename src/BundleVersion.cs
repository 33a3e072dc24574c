/*
 * Reports the app's version name. On Android it reads versionName from the PackageManager through
 * JNI on every access; elsewhere it returns null. The implementation is picked once, from
 * Application.platform, when the class is first initialized.
 */
using UnityEngine;

public static class BundleVersion {
	private interface IImpl {
		string bundleVersion { get; }
	}

	private class DefaultImpl : IImpl {
		public string bundleVersion {
			get {
				return null;
			}
		}
	}

	private class AndroidImpl : IImpl {
		public string bundleVersion {
			get {
				var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				var context = activity.Call<AndroidJavaObject>("getApplicationContext");

				var packageManager = context.Call<AndroidJavaObject>("getPackageManager");
				var packageName = context.Call<string>("getPackageName");

				// GET_ACTIVITIES is read from the PackageManager class's static field rather than
				// written as a literal.
				var flags = packageManager.GetStatic<int>("GET_ACTIVITIES");
				var packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, flags);

				return packageInfo.Get<string>("versionName");
			}
		}
	}

	private static IImpl _impl = Application.platform == RuntimePlatform.Android ? (IImpl)new AndroidImpl() : new DefaultImpl();

	public static string bundleVersion {
		get {
			return _impl.bundleVersion;
		}
	}
}
