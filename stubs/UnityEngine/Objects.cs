// Stand-in for Unity's UnityEngine, not Unity itself: the objects, components and behaviours that the game's scripts use,
// with only the members that they call. Host.cs plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Wake(clone);
			return original is Component ? clone.components[source.components.IndexOf((Component)original)] : clone;
		}

		public static void Destroy(Object obj, float t = 0f) {
			Host.destroys.Add((obj, Time.time + t));
		}

		public static void DestroyImmediate(Object obj) {
			if (obj is GameObject) {
				((GameObject)obj).Remove();
			} else {
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;
		internal bool kept, destroyed;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public static GameObject Find(string name) {
			// Matches the whole name only, unlike Unity, which follows a name containing '/' as a
			// path through the hierarchy.
			return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive(bool value) {
			bool waking = value && !activeSelf;
			activeSelf = value;
			if (waking) {
				Host.Wake(this);
			}
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public Component AddComponent(Type componentType) {
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public void SendMessage(string methodName) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				behaviour.Call(methodName);
			}
		}

		internal GameObject Clone(Transform parent) {
			GameObject clone = new GameObject(name);
			clone.activeSelf = activeSelf;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			clone.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component component in components.Skip(1)) {
				Component copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Clone(clone.transform);
			}
			return clone;
		}

		internal void Remove() {
			destroyed = true;
			Host.objects.Remove(this);
			if (transform.parent != null) {
				transform.parent.children.Remove(transform);
			}
			foreach (Transform child in transform.children.ToList()) {
				child.gameObject.Remove();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component {
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position {
			// World position here is the parent's position plus localPosition, with no parent
			// rotation or scale applied, unlike Unity, which applies both.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation {
			// Rotation here is only the local Euler angles, unlike Unity, where it is the world
			// rotation including every parent's rotation.
			get { return new Quaternion { eulerAngles = localEulerAngles }; }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		public Transform FindChild(string name) {
			return children.Find(child => child.gameObject.name == name);
		}
	}

	public class MonoBehaviour : Component {
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awoken, started;

		public static void print(object message) {
			Console.WriteLine(message);
		}

		public void StartCoroutine(string methodName) {
			// Returns nothing here, unlike Unity, which returns a Coroutine that can be yielded on
			// or stopped.
			Host.Step(this, (IEnumerator)GetType().GetMethod(methodName, Methods, Type.EmptyTypes).Invoke(this, null));
		}

		public void StartCoroutine(string methodName, object value) {
			Host.Step(this, (IEnumerator)GetType().GetMethod(methodName, Methods).Invoke(this, new[] { value }));
		}

		public void StartCoroutine(IEnumerator routine) {
			Host.Step(this, routine);
		}

		internal void Call(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, Methods, Type.EmptyTypes);
			if (method != null) {
				method.Invoke(this, null);
			}
		}

		internal override Component Copy() {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}
}
