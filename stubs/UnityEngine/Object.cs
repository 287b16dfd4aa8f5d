// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Transform and MonoBehaviour: the
// scene's objects, their components, and the messages, coroutines and Invokes that Unity runs on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each GameObject registers in EngineHost.listScene when built and holds its components, which
	/// get Awake through EngineHost once the owner is active; Destroy and the null comparison rest
	/// on bDestroyed flags, and cloning copies components field by field before awakening them.
	/// </summary>
	public class Object
	{
		internal bool bDestroyed;
		string strName = "";

		public virtual string name
		{
			get { return strName; }
			set { strName = value; }
		}

		// Clones a GameObject with its components; the clone is active, in the scene, and gets Awake.
		public static Object Instantiate(Object original)
		{
			// A component throws InvalidCastException here, where Unity clones that component's
			// object.
			return ((GameObject)original).Clone();
		}

		public static void Destroy(Object obj)
		{
			// A component throws InvalidCastException here, where Unity removes just that
			// component; the object also leaves the scene at once, not at the end of the frame.
			GameObject go = (GameObject)obj;
			go.bDestroyed = true;
			foreach (Component comp in go.listComponent)
			{
				comp.bDestroyed = true;
			}
			EngineHost.listScene.Remove(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null)
			{
				go = ((Component)target).gameObject;
			}
			go.bKeep = true;
		}

		// The first active object in the scene that has a component of the type.
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineHost.listScene)
			{
				foreach (Component comp in go.listComponent)
				{
					if (go.bActive && type.IsInstanceOfType(comp))
					{
						return comp;
					}
				}
			}
			return null;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object x, Object y)
		{
			bool bNullX = (object)x == null || x.bDestroyed;
			bool bNullY = (object)y == null || y.bDestroyed;
			if (bNullX || bNullY)
			{
				return bNullX && bNullY;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> listComponent = new List<Component>();
		internal bool bActive = true;
		internal bool bKeep;
		readonly Transform gcTransform;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			gcTransform = new Transform();
			gcTransform.goOwner = this;
			EngineHost.listScene.Add(this);
		}

		public Transform transform
		{
			get { return gcTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		// Awake runs at once on an active object, and on the first SetActive(true) on an inactive one.
		public T AddComponent<T>() where T : Component
		{
			T comp = Activator.CreateInstance<T>();
			EngineHost.SetSerializedDefaults(comp);
			comp.goOwner = this;
			listComponent.Add(comp);
			if (bActive)
			{
				comp.Awaken();
			}
			return comp;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component comp in listComponent)
			{
				if (comp is T)
				{
					return comp as T;
				}
			}
			return null;
		}

		public void SetActive(bool value)
		{
			bActive = value;
			if (value)
			{
				foreach (Component comp in listComponent.ToArray())
				{
					comp.Awaken();
				}
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any tag is accepted here, where Unity throws for a tag not defined in its tag
			// manager.
			return EngineHost.listScene.Find(go => go.bActive && go.tag == tag);
		}

		public static GameObject Find(string name)
		{
			return EngineHost.listScene.Find(go => go.bActive && go.name == name);
		}

		// Calls the named method on every component that has it; an inactive object gets no message.
		public void SendMessage(string methodName, object value)
		{
			if (!bActive || bDestroyed)
			{
				return;
			}
			// A method that no component has is ignored here, where Unity's default option logs an
			// error.
			foreach (Component comp in listComponent.ToArray())
			{
				EngineHost.Call(comp, methodName, value);
			}
		}

		internal GameObject Clone()
		{
			GameObject go = new GameObject(name + "(Clone)");
			go.tag = tag;
			go.transform.localPosition = transform.localPosition;
			foreach (Component comp in listComponent)
			{
				go.listComponent.Add(comp.CloneFor(go));
			}
			foreach (Component comp in go.listComponent.ToArray())
			{
				comp.Awaken();
			}
			return go;
		}
	}

	public class Component : Object
	{
		internal GameObject goOwner;

		public GameObject gameObject
		{
			get { return goOwner; }
		}

		public Transform transform
		{
			get { return goOwner.transform; }
		}

		public override string name
		{
			get { return goOwner.name; }
			set { goOwner.name = value; }
		}

		internal virtual void Awaken()
		{
		}

		// The field values are copied as Unity's serializer copies them: arrays and [Serializable]
		// classes are copied too, references to other objects are kept.
		internal Component CloneFor(GameObject go)
		{
			Component comp = (Component)MemberwiseClone();
			comp.goOwner = go;
			comp.bDestroyed = false;
			comp.ResetState();
			for (Type type = comp.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo fi in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					fi.SetValue(comp, CopyValue(fi.GetValue(comp)));
				}
			}
			return comp;
		}

		internal virtual void ResetState()
		{
		}

		static object CopyValue(object value)
		{
			Array arr = value as Array;
			if (arr != null)
			{
				Array arrCopy = (Array)arr.Clone();
				for (int i = 0; i < arrCopy.Length; i++)
				{
					arrCopy.SetValue(CopyValue(arrCopy.GetValue(i)), i);
				}
				return arrCopy;
			}
			if (value == null || value is Object || value is string || !value.GetType().IsClass ||
			    !value.GetType().IsDefined(typeof(SerializableAttribute), false) || value.GetType().Assembly == typeof(object).Assembly)
			{
				return value;
			}
			object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
			foreach (FieldInfo fi in copy.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				fi.SetValue(copy, CopyValue(fi.GetValue(copy)));
			}
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
	}

	public class MonoBehaviour : Component
	{
		internal bool bAwoken;
		internal bool bStarted;

		public bool useGUILayout = true;

		internal override void Awaken()
		{
			if (!bAwoken && goOwner.bActive)
			{
				bAwoken = true;
				EngineHost.Call(this, "Awake", null);
			}
		}

		internal override void ResetState()
		{
			bAwoken = false;
			bStarted = false;
		}

		// Runs the coroutine at once up to its first yield.
		public void StartCoroutine(string methodName)
		{
			StartCoroutine(methodName, null);
		}

		public void StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = EngineHost.Call(this, methodName, value) as IEnumerator;
			if (routine != null)
			{
				EngineHost.StartRoutine(this, routine);
			}
		}

		public void Invoke(string methodName, float time)
		{
			EngineHost.AddTimer(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			EngineHost.CancelTimers(this, methodName);
		}
	}
}
