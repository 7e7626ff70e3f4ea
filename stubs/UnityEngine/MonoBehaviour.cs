// Stand-in for Unity's MonoBehaviour and its coroutines (Coroutine, WaitForSeconds, WaitForSecondsRealtime,
// WaitForFixedUpdate, WaitForEndOfFrame):
// StartCoroutine runs to the first yield at once; the engine's loop resumes the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			IEnumerator routine = (IEnumerator)m.Invoke(this, value == null ? null : new object[] { value });
			return StartCoroutine(routine, methodName);
		}

		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine, methodName);
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		// Only coroutines started by name stop, as in Unity.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this && c.methodName == methodName) c.done = true;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine.owner == this) routine.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this) c.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, methodName = methodName, due = Time.time + time, frame = Time.frameCount });
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => i.owner == this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.methodName == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Exists(i => i.owner == this && i.methodName == methodName);
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>
	/// Unity's WaitForSecondsRealtime is a CustomYieldInstruction, an IEnumerator with keepWaiting;
	/// here it is a plain YieldInstruction that the coroutine's Ready check times against
	/// realtimeSinceStartup.
	/// </summary>
	public sealed class WaitForSecondsRealtime : YieldInstruction
	{
		internal float seconds;

		public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal bool done;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingFor;
		float resumeTime;
		int resumeFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal bool WaitsForFixedUpdate { get { return waitingFor is WaitForFixedUpdate; } }

		internal bool WaitsForEndOfFrame { get { return waitingFor is WaitForEndOfFrame; } }

		internal bool Ready
		{
			get
			{
				if (done || Time.frameCount < resumeFrame || waitingFor is WaitForFixedUpdate || waitingFor is WaitForEndOfFrame) return false;
				if (waitingFor is WaitForSeconds) return Time.time >= resumeTime;
				if (waitingFor is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= resumeTime;
				Coroutine other = waitingFor as Coroutine;
				return other == null || other.done;
			}
		}

		// Runs until the next yield; a yielded IEnumerator runs nested, and the outer one goes on when it ends.
		internal void Step()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					done = true;
					return;
				}
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null)
				{
					stack.Push(nested);
					continue;
				}
				waitingFor = y;
				resumeFrame = Time.frameCount + 1;
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null) resumeTime = Time.time + w.seconds;
				WaitForSecondsRealtime r = y as WaitForSecondsRealtime;
				if (r != null) resumeTime = Time.realtimeSinceStartup + r.seconds;
				return;
			}
		}

		// After the fixed step or at the end of the frame, whichever it waited for.
		internal void ResumeAfterWait()
		{
			waitingFor = null;
			Step();
		}
	}
}
