// Stand-in for iTween (the tweening library) as the game calls it. Nothing is animated: each
// call applies its end value at once; when the tween's "time" (default 1 s; real time with
// "ignoretimescale") has passed, an iTween component on the tweened object calls the "oncomplete"
// method (by SendMessage, on "oncompletetarget" or else the tweened object) if the arguments name
// one; Stop drops those pending calls. "easetype" and "looptype" are accepted and have no effect.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
	}

	/// <summary>Builds the argument table from name/value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	/// <summary>Moves to "position", or to "x"/"y"/"z" (axes not given stay); local if "islocal".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (IsLocal(args))
		{
			t.localPosition = EndValue(args, "position", t.localPosition);
		}
		else
		{
			t.position = EndValue(args, "position", t.position);
		}
		Complete(target, args);
	}

	/// <summary>Called each frame to follow a moving target: here it moves there at once, like MoveTo.</summary>
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		MoveTo(target, args);
	}

	/// <summary>Sets the local scale to "scale", or to "x"/"y"/"z" (axes not given stay).</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		t.localScale = EndValue(args, "scale", t.localScale);
		Complete(target, args);
	}

	/// <summary>A shake ends where it started, so only the completion call is left.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Complete(target, args);
	}

	/// <summary>A shake ends where it started, so only the completion call is left.</summary>
	public static void ShakeRotation(GameObject target, Hashtable args)
	{
		Complete(target, args);
	}

	/// <summary>Stops the object's tweens: their completion calls are not made.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.StopAllCoroutines();
			Destroy(tween);
		}
	}

	static bool IsLocal(Hashtable args)
	{
		object local = args["islocal"];
		return local is bool && (bool)local;
	}

	static Vector3 EndValue(Hashtable args, string vectorKey, Vector3 current)
	{
		object vector = args[vectorKey];
		if (vector is Vector3)
		{
			return (Vector3)vector;
		}
		Vector3 end = current;
		if (args.ContainsKey("x"))
		{
			end.x = Convert.ToSingle(args["x"]);
		}
		if (args.ContainsKey("y"))
		{
			end.y = Convert.ToSingle(args["y"]);
		}
		if (args.ContainsKey("z"))
		{
			end.z = Convert.ToSingle(args["z"]);
		}
		return end;
	}

	static void Complete(GameObject target, Hashtable args)
	{
		string method = args["oncomplete"] as string;
		if (string.IsNullOrEmpty(method))
		{
			return;
		}
		GameObject receiver = args["oncompletetarget"] as GameObject;
		if (receiver == null)
		{
			receiver = target;
		}
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		object real = args["ignoretimescale"];
		target.AddComponent<iTween>().StartCoroutine(CompleteAfter(time, real is bool && (bool)real, receiver, method));
	}

	static IEnumerator CompleteAfter(float time, bool realTime, GameObject receiver, string method)
	{
		if (realTime)
		{
			float end = Time.realtimeSinceStartup + time;
			while (Time.realtimeSinceStartup < end)
			{
				yield return null;
			}
		}
		else
		{
			yield return new WaitForSeconds(time);
		}
		if (receiver != null)
		{
			receiver.SendMessage(method);
		}
	}
}
