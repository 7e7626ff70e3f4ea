// The stand-in engine's loop: it keeps the scene, sends Unity's messages in Unity's order (Awake and
// OnEnable on activation, every Awake of the scene before any Start, Start before the first Update, then
// physics, Update, coroutines, Invoke, tweens, LateUpdate, OnGUI and coroutines waiting for the end of the
// frame each frame) and destroys objects at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Engine
	{
		internal const float FrameTime = 1f / 60f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> destroyQueue = new List<Object>();
		// What a device or a service answers comes back at the start of the next frame, as their callbacks do.
		internal static List<Action> answers = new List<Action>();
		internal static bool loading;
		static float fixedTime;

		// Tweens advance once a frame with the scaled and the unscaled frame time.
		internal static event Action<float, float> TweenUpdate;
		// A new scene drops what the stand-ins keep in memory.
		internal static event Action Resetting;

		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal float due;
			internal int frame;
		}

		internal static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			answers.Clear();
			fixedTime = 0;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			Resources.Reset();
			GUI.labels.Clear();
			if (Resetting != null) Resetting();
		}

		// Roots in creation order, each followed by its children depth first.
		internal static List<GameObject> SceneOrder()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in objects)
				if (!g.destroyed && g.transform != null && g.transform.parentTransform == null) AddTree(g, list);
			return list;
		}

		static void AddTree(GameObject g, List<GameObject> list)
		{
			list.Add(g);
			foreach (Transform c in g.transform.children)
				if (!c.destroyed) AddTree(c.gameObject, list);
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> all = new List<GameObject>();
			AddTree(root, all);
			return all;
		}

		internal static List<GameObject> ActiveSubtree(GameObject root)
		{
			return Tree(root).FindAll(g => g.activeInHierarchy);
		}

		internal static void Awaken(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Send(mb, "Awake");
			if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
		}

		internal static void Activate(List<GameObject> nowActive)
		{
			foreach (GameObject g in nowActive)
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || !g.activeInHierarchy) continue;
					if (!mb.awoken) Awaken(mb);
					else if (mb.enabled) Send(mb, "OnEnable");
				}
			}
		}

		internal static void Deactivate(List<GameObject> wereActive)
		{
			foreach (GameObject g in wereActive)
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || !mb.awoken) continue;
					foreach (Coroutine co in coroutines)
						if (co.owner == mb) co.done = true;
					if (mb.enabled) Send(mb, "OnDisable");
				}
			}
		}

		// After the scene is built: every Awake (and OnEnable) before any Start.
		internal static void FinishLoading()
		{
			loading = false;
			foreach (GameObject g in SceneOrder())
				if (g.activeInHierarchy) Activate(new List<GameObject> { g });
		}

		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
			methodCache[key] = found;
			return found;
		}

		// Calls a message by name if the script has it; an exception is logged and the loop goes on, as in Unity.
		internal static void Send(MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, args.Length);
			if (m == null) return;
			try
			{
				object result = m.Invoke(mb, args.Length == 0 ? null : args);
				IEnumerator routine = result as IEnumerator;
				if (routine != null) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		internal static void SendToAll(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Live(mb)) Send(mb, message, args);
		}

		// The loop's messages reach a script only after its Start.
		static void SendToStarted(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Live(mb) && mb.started) Send(mb, message);
		}

		internal static void Frame()
		{
			Time.Advance(FrameTime);
			Action[] due = answers.ToArray();
			answers.Clear();
			foreach (Action a in due) a();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (Live(mb) && !mb.started)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			}
			fixedTime += Time.deltaTime;
			while (fixedTime >= Physics.FixedStep - 1e-5f)
			{
				fixedTime -= Physics.FixedStep;
				SendToStarted("FixedUpdate");
				Physics.Step(Physics.FixedStep);
				foreach (Coroutine c in coroutines.ToArray())
					if (!c.done && c.WaitsForFixedUpdate) c.ResumeAfterWait();
			}
			SendToStarted("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.Ready && !c.owner.destroyed) c.Step();
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.time || i.frame >= Time.frameCount || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (i.owner.destroyed) continue;
				MethodInfo m = FindMethod(i.owner.GetType(), i.methodName, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.methodName + " couldn't be called.");
				else Send(i.owner, i.methodName);
			}
			if (TweenUpdate != null) TweenUpdate(Time.deltaTime, Time.unscaledDeltaTime);
			SendToStarted("LateUpdate");
			GUI.labels.Clear();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!Live(mb) || !mb.started) continue;
				GUI.drawing = mb;
				Send(mb, "OnGUI");
			}
			GUI.drawing = null;
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.WaitsForEndOfFrame && !c.owner.destroyed) c.ResumeAfterWait();
			DestroyQueued();
			UI.HorizontalLayoutGroup.LayOut();
		}

		static void DestroyQueued()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue)
				{
					if (o.destroyed) continue;
					GameObject g = o as GameObject;
					if (g != null)
					{
						Deactivate(ActiveSubtree(g));
						List<GameObject> tree = Tree(g);
						if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
						foreach (GameObject d in tree)
						{
							foreach (Component c in d.components) Forget(c);
							d.destroyed = true;
							objects.Remove(d);
						}
					}
					else if (!(o is Component))
					{
						o.destroyed = true;
					}
					else
					{
						MonoBehaviour mb = o as MonoBehaviour;
						if (mb != null && Live(mb)) Send(mb, "OnDisable");
						Forget((Component)o);
						((Component)o).gameObject.components.Remove((Component)o);
					}
				}
			}
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			behaviours.Remove(mb);
			invokes.RemoveAll(i => i.owner == mb);
			foreach (Coroutine co in coroutines)
				if (co.owner == mb) co.done = true;
		}
	}
}
