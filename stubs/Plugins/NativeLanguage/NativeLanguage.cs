// Stand-in for the NativeLanguage plugin: the device's preferred language code, from the system language.
using UnityEngine;

public static class NativeLanguage
{
	public static string currentLanguage
	{
		get {
			switch (Application.systemLanguage) {
			case SystemLanguage.Japanese: return "ja";
			case SystemLanguage.Chinese: return "zh-Hans";
			case SystemLanguage.Korean: return "ko";
			default: return "en";
			}
		}
	}
}
