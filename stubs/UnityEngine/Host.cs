// Stand-in for the Unity player's loop, not Unity's API: the scenes that the host registers, the pointer, buttons and
// keys that it feeds, and the frames that it plays, 60 to a second of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Host {
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static List<GameObject> objects = new List<GameObject>();
		public static GameObject hover;
		public static bool click;
		public static HashSet<string> buttons = new HashSet<string>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static int nextLevel = -1;
		internal static List<(Object target, float time)> destroys = new List<(Object target, float time)>();
		static List<(MonoBehaviour owner, IEnumerator routine, float time)> routines = new List<(MonoBehaviour owner, IEnumerator routine, float time)>();
		static GameObject entered;

		// A start of the game: nothing kept from before, PlayerPrefs read from prefsPath, scene 0 loaded and its first frame played.
		public static void Start(string prefsPath) {
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			hover = entered = null;
			Time.frameCount = 0;
			PlayerPrefs.Load(prefsPath);
			Load(0);
			Frame();
		}

		// Takes an object and its children out of the scene: GameObject.Find never sees it and only its clones wake.
		public static void Prefab(GameObject prefab) {
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children) {
				Prefab(child.gameObject);
			}
		}

		public static void Frame() {
			Time.frameCount++;
			GameObject target = hover != null && hover.activeInHierarchy && hover.GetComponent<Collider>() != null && hover.GetComponent<Collider>().enabled ? hover : null;
			if (target != entered) {
				if (entered != null && entered.activeInHierarchy) {
					entered.SendMessage("OnMouseExit");
				}
				if (target != null) {
					target.SendMessage("OnMouseEnter");
				}
				entered = target;
			}
			if (target != null) {
				target.SendMessage("OnMouseOver");
			}
			List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b))) {
				behaviour.Call("Update");
			}
			foreach (var routine in routines.Where(r => r.time <= Time.time || r.owner.gameObject.destroyed).ToList()) {
				routines.Remove(routine);
				if (!routine.owner.gameObject.destroyed) {
					Step(routine.owner, routine.routine);
				}
			}
			foreach (var destroy in destroys.Where(d => d.time <= Time.time).ToList()) {
				destroys.Remove(destroy);
				Object.DestroyImmediate(destroy.target);
			}
			if (nextLevel >= 0) {
				Load(nextLevel);
			}
			click = false;
			buttons.Clear();
			keys.Clear();
		}

		// Runs a coroutine up to its next yield; WaitForSeconds resumes it after that much game time, anything else next frame.
		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add((owner, routine, Time.time + (wait == null ? Time.deltaTime : wait.seconds) - 0.0001f));
			}
		}

		// Awake for each behaviour of an active object and its active children that has not yet had it.
		internal static void Wake(GameObject woken) {
			if (!woken.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour behaviour in woken.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) {
				behaviour.awoken = true;
				behaviour.Call("Awake");
			}
			foreach (Transform child in woken.transform.children.ToList()) {
				Wake(child.gameObject);
			}
		}

		static void Load(int index) {
			nextLevel = -1;
			foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) {
				root.Remove();
			}
			Application.loadedLevel = index;
			scenes[index].build();
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) {
				Wake(o);
			}
		}
	}
}
