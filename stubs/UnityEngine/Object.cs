// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour): objects, their
// components, tags, lookups by class or interface, activation, destruction at the end of the frame, and
// Instantiate, which clones a hierarchy as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.destroyQueue.Add(obj);
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, t => { t.position = position; t.rotation = rotation; });
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool isAsset;
		[NonSerialized] internal bool activeSelfValue = true;
		[NonSerialized] Transform transformValue;

		/// <summary>
		/// This is a plain field, so any string is accepted here; Unity's tag property throws when
		/// it is set to a tag that is not defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, typeof(Transform)) { }

		// The first type is the object's transform: Transform, or RectTransform for an object of the UI.
		public GameObject(string name, Type transformType)
		{
			// Unity's constructor takes params Type[] and always adds a Transform. Here the single
			// type becomes the first component, so a type that is not a Transform leaves transform
			// null.
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(transformType);
		}

		internal GameObject(string name, bool bare)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelfValue || destroyed) return false;
				Transform p = transformValue == null ? null : transformValue.parentTransform;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!Engine.loading && !isAsset && activeInHierarchy) Engine.Awaken(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (c is Transform && transformValue == null) transformValue = (Transform)c;
			if (c is MonoBehaviour && !isAsset) Engine.behaviours.Add((MonoBehaviour)c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T) return (T)(object)c;
			return default(T);
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value || destroyed) return;
			List<GameObject> before = Engine.ActiveSubtree(this);
			activeSelfValue = value;
			if (isAsset) return;
			if (value) Engine.Activate(Engine.ActiveSubtree(this));
			else Engine.Deactivate(before);
		}

		public static GameObject Find(string name)
		{
			// Only whole names match here; Unity's Find also accepts a path such as
			// "Parent/Child".
			foreach (GameObject g in Engine.SceneOrder())
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, where Unity throws.
			foreach (GameObject g in Engine.SceneOrder())
				if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb == null || !mb.awoken || destroyed || !gameObject.activeInHierarchy) return;
				Engine.Send(mb, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
	}

	// Clones a GameObject hierarchy with its components and their serialized fields; references that point
	// inside the hierarchy are pointed at the clones.
	static class Cloner
	{
		internal static Object Instantiate(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject;
			if (source == null) source = ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneObject(source, map);
			clone.name = source.name + "(Clone)";
			clone.transform.parentTransform = null;
			clone.transform.localPosition = source.transform.position;
			clone.transform.localRotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			if (place != null) place(clone.transform);
			if (!Engine.loading && clone.activeInHierarchy) Engine.Activate(Engine.ActiveSubtree(clone));
			return map[original];
		}

		static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name, true);
			clone.tag = source.tag;
			clone.activeSelfValue = source.activeSelfValue;
			map[source] = clone;
			foreach (Component c in source.components)
			{
				if (c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childClone = CloneObject(child.gameObject, map);
				childClone.transform.parentTransform = clone.transform;
				clone.transform.children.Add(childClone.transform);
			}
			return clone;
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		// Unity copies public and [SerializeField] fields of scripts; an engine component keeps all its state.
		static List<FieldInfo> Fields(Type type)
		{
			List<FieldInfo> list;
			if (fieldCache.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					list.Add(f);
				}
			}
			fieldCache[type] = list;
			return list;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
				f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : value;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Other values, including instances of plain serializable classes and dictionaries,
			// are shared by reference between the original and the clone. Unity deep-copies
			// serializable class fields and does not copy fields of types it cannot serialize.
			return value;
		}
	}
}
