// Stand-in for the Unity engine: the host's frame loop (Start, Update, coroutines, time) that Unity's player runs.
// Host is the stand-in's own entry: the example and the tests build a scene and drive it frame by frame with Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();

		internal static int frameCount;

		// Unloads the scene: no objects, no coroutines, time at zero.
		public static void Reset()
		{
			GameObject.all.Clear();
			_coroutines.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
		}

		// One frame: Start once on the behaviours of active objects, then their Update, then the coroutines that are due.
		public static void Step(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component component in go.components)
				{
					if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started) continue;
				behaviour.started = true;
				send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.gameObject.activeInHierarchy) send(behaviour, "Update");
			}
			foreach (Coroutine coroutine in _coroutines.ToArray())
			{
				if (coroutine.due && !coroutine.step()) _coroutines.Remove(coroutine);
			}
		}

		// Runs the coroutine up to its first yield at once, as Unity does, and the rest in later frames.
		internal static Coroutine startCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			if (coroutine.step()) _coroutines.Add(coroutine);
			return coroutine;
		}

		private static void send(MonoBehaviour behaviour, string message)
		{
			(Type, string) key = (behaviour.GetType(), message);
			if (!_messages.TryGetValue(key, out MethodInfo method))
			{
				method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				_messages[key] = method;
			}
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Coroutine
	{
		private readonly IEnumerator _routine;
		private int _frame;
		private float _resumeAt;

		internal Coroutine(IEnumerator routine)
		{
			_routine = routine;
		}

		// Due in a later frame, once its WaitForSeconds has passed and its WWW has its answer.
		internal bool due => Host.frameCount > _frame && Time.time >= _resumeAt && !(_routine.Current is WWW request && !request.isDone);

		internal bool step()
		{
			if (!_routine.MoveNext()) return false;
			_frame = Host.frameCount;
			_resumeAt = (_routine.Current is WaitForSeconds wait) ? Time.time + wait.seconds : 0;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		internal static float time;
	}
}
