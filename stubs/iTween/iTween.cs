// Stand-in for iTween: tweens a GameObject's transform over frames. Each MoveTo/ScaleTo puts an
// iTween component on the object (replacing one of the same kind still running); after "delay" it
// moves from the value at that moment to the target over "time" (or at "speed" units a second), eased
// by "easetype", then sends "oncomplete" (with "oncompleteparams") to "oncompletetarget" (the object
// itself by default) and removes itself. Stop removes them.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutBack,
	}

	string mType;
	Hashtable mArgs;
	bool mLocal;
	float mTime;
	float mDelay;
	EaseType mEase;
	Vector3 mFrom;
	Vector3 mTo;
	float mElapsed;
	bool mStarted;

	/// <summary>A Hashtable of the name/value pairs given one after the other.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>Moves to "position" (or "x"/"y"), in world space unless "islocal".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	/// <summary>Scales to "scale" (or "x"/"y").</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	public static void Stop(GameObject target)
	{
		Stop(target, null);
	}

	/// <summary>Stops the tweens of one kind ("move", "scale") on target.</summary>
	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (type == null || tween.mType == type) tween.Remove();
		}
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		Stop(target, type);
		iTween tween = target.AddComponent<iTween>();
		tween.mType = type;
		tween.mArgs = args;
		tween.mLocal = args.Contains("islocal") && (bool)args["islocal"];
		tween.mTime = args.Contains("time") ? ToFloat(args["time"]) : 1f;
		tween.mDelay = args.Contains("delay") ? ToFloat(args["delay"]) : 0f;
		tween.mEase = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		if (mElapsed < mDelay) return;
		if (!mStarted)
		{
			mStarted = true;
			mFrom = Current;
			mTo = Target(mFrom);
			if (mArgs.Contains("speed"))
			{
				float speed = ToFloat(mArgs["speed"]);
				if (speed > 0f) mTime = (mTo - mFrom).magnitude / speed;
			}
		}
		float t = mTime > 0f ? Mathf.Clamp01((mElapsed - mDelay) / mTime) : 1f;
		Current = mFrom + (mTo - mFrom) * Ease(t);
		if (t < 1f) return;

		Remove();
		if (mArgs.Contains("oncomplete"))
		{
			GameObject receiver = mArgs["oncompletetarget"] as GameObject;
			if (receiver == null) receiver = gameObject;
			receiver.SendMessage((string)mArgs["oncomplete"], mArgs["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}

	void Remove()
	{
		enabled = false;
		Destroy(this);
	}

	Vector3 Current
	{
		get
		{
			Transform t = transform;
			if (mType == "scale") return t.localScale;
			return mLocal ? t.localPosition : t.position;
		}
		set
		{
			Transform t = transform;
			if (mType == "scale") t.localScale = value;
			else if (mLocal) t.localPosition = value;
			else t.position = value;
		}
	}

	Vector3 Target(Vector3 from)
	{
		string key = mType == "scale" ? "scale" : "position";
		if (mArgs.Contains(key)) return (Vector3)mArgs[key];
		Vector3 to = from;
		if (mArgs.Contains("x")) to.x = ToFloat(mArgs["x"]);
		if (mArgs.Contains("y")) to.y = ToFloat(mArgs["y"]);
		return to;
	}

	float Ease(float t)
	{
		if (mEase == EaseType.easeOutBack)
		{
			const float s = 1.70158f;
			float u = t - 1f;
			return u * u * ((s + 1f) * u + s) + 1f;
		}
		return t;
	}

	static float ToFloat(object v)
	{
		return System.Convert.ToSingle(v);
	}
}
