// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): a plain object tree with Unity's lifecycle, cloning and deferred destroy,
// so that the client's scripts run without the engine. Only what the client uses is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string mName = string.Empty;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		public static implicit operator bool(Object obj)
		{
			return !(obj is null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Gives only the name, unlike Unity, which appends the type in parentheses.
			return name;
		}

		/// <summary>Clones the whole subtree of original under parent; references inside it point at the clones.</summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = source.CloneTree(map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from)
				{
					CopySerializedFields(from, (Component)pair.Value, map);
				}
			}
			clone.transform.SetParent(parent, false);
			clone.Activate();
			return (T)map[original];
		}

		static void CopySerializedFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly
						&& !typeof(Delegate).IsAssignableFrom(ft) && (!ft.IsGenericType || ft.GetGenericTypeDefinition() == typeof(List<>));
					if (!serialized || t.Assembly == typeof(Object).Assembly && t != typeof(Component))
					{
						continue;
					}
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			from.CopyStateTo(to, map);
		}

		internal static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			return value;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				EngineLoop.pendingDestroy.Add(obj);
			}
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in EngineLoop.objects)
			{
				if (go.activeInHierarchy)
				{
					T found = go.GetComponent<T>();
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool mActiveSelf = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			base.name = name;
			// A new object gets a RectTransform here, unlike Unity, where new GameObject gets a
			// plain Transform.
			AddComponentInternal(typeof(RectTransform));
			EngineLoop.objects.Add(this);
		}

		public override string name
		{
			get { return base.name; }
			set { base.name = value; }
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return mActiveSelf && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (value == mActiveSelf)
			{
				return;
			}
			if (value)
			{
				mActiveSelf = true;
				Activate();
			}
			else
			{
				bool wasActive = activeInHierarchy;
				mActiveSelf = false;
				if (wasActive)
				{
					Deactivate();
				}
			}
		}

		/// <summary>Awake and OnEnable for every component of the subtree that is now active.</summary>
		internal void Activate()
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component c in components.ToArray())
			{
				if (c is Behaviour b)
				{
					b.Wake();
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Activate();
			}
		}

		internal void Deactivate()
		{
			foreach (Component c in components.ToArray())
			{
				if (c is Behaviour b)
				{
					b.Sleep();
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.mActiveSelf)
				{
					child.gameObject.Deactivate();
				}
			}
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(name);
			clone.mActiveSelf = mActiveSelf;
			map[this] = clone;
			map[transform] = clone.transform;
			foreach (Component c in components)
			{
				if (!(c is Transform))
				{
					map[c] = clone.AddComponentInternal(c.GetType());
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.CloneTree(map).transform.SetParent(clone.transform, false);
			}
			return clone;
		}

		Component AddComponentInternal(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = AddComponentInternal(type);
			if (c is Behaviour b && activeInHierarchy)
			{
				b.Wake();
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed)
				{
					return t;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed)
				{
					list.Add(t);
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Collect(list, includeInactive);
			}
		}

		internal override void DestroyNow()
		{
			if (destroyed)
			{
				return;
			}
			if (activeInHierarchy)
			{
				Deactivate();
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			foreach (Component c in components.ToArray())
			{
				c.DestroyNow();
			}
			transform.SetParent(null, false);
			destroyed = true;
			EngineLoop.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		/// <summary>Engine-held state (not serialized fields) that a clone takes over.</summary>
		internal virtual void CopyStateTo(Component clone, Dictionary<Object, Object> map)
		{
		}

		internal override void DestroyNow()
		{
			if (destroyed)
			{
				return;
			}
			if (this is Behaviour b)
			{
				b.Sleep();
				// OnDestroy is called here even on a behaviour that never woke, while Unity calls
				// it only on objects that were once active.
				b.Call("OnDestroy");
				EngineLoop.behaviours.Remove(b);
			}
			if (!(this is Transform))
			{
				gameObject.components.Remove(this);
			}
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		internal bool awoken;
		internal bool started;
		internal bool enabledCalled;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (value == mEnabled)
				{
					return;
				}
				mEnabled = value;
				if (value)
				{
					Wake();
				}
				else
				{
					Sleep();
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return mEnabled && !destroyed && gameObject.activeInHierarchy; }
		}

		internal void Wake()
		{
			if (!gameObject.activeInHierarchy || destroyed)
			{
				return;
			}
			if (!awoken)
			{
				awoken = true;
				EngineLoop.behaviours.Add(this);
				Call("Awake");
			}
			if (mEnabled && !enabledCalled && !destroyed)
			{
				enabledCalled = true;
				Call("OnEnable");
			}
		}

		internal void Sleep()
		{
			if (this is MonoBehaviour mb && !gameObject.activeInHierarchy)
			{
				mb.StopAllCoroutines();
			}
			if (enabledCalled)
			{
				enabledCalled = false;
				Call("OnDisable");
			}
		}

		internal object Call(string method)
		{
			for (Type t = GetType(); t != null && t != typeof(Behaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					// An exception thrown by the message comes out of this call wrapped in a
					// TargetInvocationException and stops the caller, for example AddComponent,
					// unlike Unity, which logs it and goes on.
					return m.Invoke(this, null);
				}
			}
			return null;
		}

		internal override void CopyStateTo(Component clone, Dictionary<Object, Object> map)
		{
			((Behaviour)clone).mEnabled = mEnabled;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine);
			coroutines.Add(co);
			co.Step();
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = null;
			for (Type t = GetType(); m == null && t != null; t = t.BaseType)
			{
				m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			}
			// A name with no matching method throws a NullReferenceException here, where Unity
			// logs an error and starts nothing.
			Coroutine co = StartCoroutine((IEnumerator)m.Invoke(this, null));
			if (co != null)
			{
				co.methodName = methodName;
			}
			return co;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				routine.Stop();
			}
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.methodName == methodName)
				{
					co.Stop();
				}
			}
		}

		/// <summary>
		/// Internal here, so client scripts cannot call it, while Unity's StopAllCoroutines is
		/// public.
		/// </summary>
		internal void StopAllCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				co.Stop();
			}
		}
	}
}
