// Stand-in for the Unity engine (UnityEngine): not Unity, a plain replacement that lets the game's
// scripts run here. Objects, components and scripts.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component component in source.components) {
				// Components are shallow member-wise copies, and child objects are not copied,
				// while Unity clones the whole hierarchy.
				copy.add(component.copy());
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is GameObject) {
				return copy;
			}
			return copy.components[source.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj) {
			// Only a GameObject can be destroyed here, because a component fails the cast, while
			// Unity removes just that component.
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool inScene) {
			this.name = name;
			add(new Transform());
			if (inScene) {
				Engine.objects.Add(this);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			add(component);
			return component;
		}

		internal void add(Component component) {
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component {
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component component in components) {
				if (component is T) {
					found.Add((T)component);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			foreach (GameObject child in Engine.objects) {
				if (found == null && child.transform.parent == transform && child.activeInHierarchy) {
					found = child.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		public static GameObject FindWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			// A tag that no object carries gives an empty array here, while Unity throws for a tag
			// that is not defined.
			return Engine.Active().FindAll(o => o.tag == tag).ToArray();
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value) {
			if (!Engine.send(this, methodName, value)) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal Component copy() {
			Component copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour) {
				((MonoBehaviour)copy).started = false;
			}
			return copy;
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component {
			return gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : Component {
			return gameObject.GetComponentInChildren<T>();
		}

		public void SendMessage(string methodName) {
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value) {
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = new Quaternion { eulerAngles = value }; }
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.start(this, routine);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
