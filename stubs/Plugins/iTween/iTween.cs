// Stand-in for iTween: ValueTo/ScaleTo run over frames as a component on the target and call back by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuad, easeOutExpo, easeOutElastic }

	string type;
	string tweenName;
	Hashtable args;
	float time, delay, runningTime;
	EaseType easeType;
	float fromValue, toValue;
	Vector3 fromScale, toScale;
	bool running, stopped;

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "value");
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "scale");
	}

	public static void Stop(GameObject target)
	{
		StopByName(target, null);
	}

	public static void StopByName(GameObject target, string name)
	{
		foreach (var tween in target.GetComponents<iTween>()) {
			if (name == null || tween.tweenName == name) tween.Dispose();
		}
	}

	static void Launch(GameObject target, Hashtable args, string type)
	{
		var tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		tween.tweenName = args["name"] as string;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.easeType = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
	}

	void Update()
	{
		if (stopped) return;
		if (!running) {
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			TweenStart();
		}
		if (runningTime < time) {
			Apply(runningTime / time);
			Callback("onupdate");
			runningTime += Time.deltaTime;
		} else {
			Apply(1f);
			if (type == "value") Callback("onupdate");
			Dispose();
			Callback("oncomplete");
		}
	}

	void TweenStart()
	{
		running = true;
		if (type == "value") {
			fromValue = Convert.ToSingle(args["from"]);
			toValue = Convert.ToSingle(args["to"]);
		} else {
			fromScale = transform.localScale;
			toScale = (Vector3)args["scale"];
		}
	}

	void Apply(float percentage)
	{
		if (type == "value") {
			args["onupdateparams"] = Ease(fromValue, toValue, percentage);
		} else {
			transform.localScale = new Vector3(Ease(fromScale.x, toScale.x, percentage), Ease(fromScale.y, toScale.y, percentage), Ease(fromScale.z, toScale.z, percentage));
		}
	}

	void Callback(string callbackType)
	{
		var method = args[callbackType] as string;
		if (method == null) return;
		var target = args[callbackType + "target"] as GameObject;
		(target ?? gameObject).SendMessage(method, args[callbackType + "params"], SendMessageOptions.DontRequireReceiver);
	}

	void Dispose()
	{
		stopped = true;
		Destroy(this);
	}

	float Ease(float start, float end, float value)
	{
		end -= start;
		switch (easeType) {
		case EaseType.easeOutQuad:
			return -end * value * (value - 2f) + start;
		case EaseType.easeOutExpo:
			return end * (-Mathf.Pow(2f, -10f * value) + 1f) + start;
		default:
			if (value == 0f) return start;
			if (value == 1f) return start + end;
			float p = 0.3f, s = p / 4f;
			return end * Mathf.Pow(2f, -10f * value) * Mathf.Sin((value - s) * (2f * Mathf.PI) / p) + end + start;
		}
	}
}
