// Stand-in for the Unity engine's player loop, time and coroutines. EngineLoop.Tick is the one
// entry that only the host (the example or a test) calls, in the place of the engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();

		/// <summary>One frame: time moves on, then Starts, Updates, coroutines, tweens, deferred destroys.</summary>
		public static void Tick(float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			// Moves on with the host's ticks, unlike Unity, where realtimeSinceStartup follows the
			// real clock.
			Time.realtimeSinceStartup += seconds;
			Time.frameCount++;
			foreach (Behaviour b in behaviours.ToArray())
			{
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					object result = b.Call("Start");
					if (result is IEnumerator routine && b is MonoBehaviour mb)
					{
						mb.StartCoroutine(routine);
					}
				}
			}
			foreach (Behaviour b in behaviours.ToArray())
			{
				if (b.started && b.isActiveAndEnabled)
				{
					b.Call("Update");
				}
			}
			foreach (Behaviour b in behaviours.ToArray())
			{
				if (b is MonoBehaviour mb && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					foreach (Coroutine co in mb.coroutines.ToArray())
					{
						co.Resume();
					}
				}
			}
			DG.Tweening.DOTween.Update(seconds);
			Object[] destroy = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (Object o in destroy)
			{
				o.DestroyNow();
			}
			Input.keysDown.Clear();
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		internal static int frameCount { get; set; }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal string methodName;
		float waitUntil;
		int steppedFrame = -1;
		Coroutine waitFor;
		bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}

		internal void Resume()
		{
			if (done || steppedFrame == Time.frameCount || Time.time < waitUntil || waitFor != null && !waitFor.done)
			{
				return;
			}
			Step();
		}

		/// <summary>Runs the routine to its next yield.</summary>
		internal void Step()
		{
			waitFor = null;
			steppedFrame = Time.frameCount;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					if (stack.Count == 0)
					{
						Stop();
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				if (current is WaitForSeconds wait)
				{
					waitUntil = Time.time + wait.seconds;
				}
				else if (current is Coroutine co)
				{
					waitFor = co;
				}
				else if (current is DG.Tweening.Tween tween)
				{
					waitFor = null;
					// Yielding a tween waits out its remaining time here; in Unity a yielded
					// object that is no yield instruction only waits one frame, and waiting for a
					// tween needs DOTween's WaitForCompletion.
					waitUntil = Time.time + tween.Remaining();
				}
				return;
			}
		}
	}
}
