using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// Builds the scene that the game's missing .unity file would hold: the object tree, tags, components,
	/// inspector values and the button/tween wiring. Each area of the game has its own Build method in a
	/// Scene*.cs file; this file holds the shared helpers.
	/// </summary>
	public static partial class Scene
	{
		/// <summary>Objects that one area builds and another refers to, by name.</summary>
		public static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

		/// <summary>Handlers whose button sits on another object than their component ("Type.Method" to that object):
		/// a tap reaches them while that object is on screen.</summary>
		public static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

		/// <summary>Handlers whose button is a child (by name) of their component's object, one per copy (e.g. per plot).</summary>
		public static readonly Dictionary<string, string> childButtons = new Dictionary<string, string>();

		/// <summary>Handlers whose button sits on several objects (e.g. one per plot): a tap reaches them while any is on screen.</summary>
		public static readonly Dictionary<string, List<GameObject>> anyButtons = new Dictionary<string, List<GameObject>>();

		/// <summary>Handlers whose button a child (by path under their component's object) covers while it is on screen
		/// (a lock in front catches the tap).</summary>
		public static readonly Dictionary<string, string> covers = new Dictionary<string, string>();

		public static void Build()
		{
			named.Clear();
			buttons.Clear();
			childButtons.Clear();
			anyButtons.Clear();
			covers.Clear();
			BuildCore();
			BuildProduction();
			BuildBuilding();
			BuildColony();
			FillBlanks();
		}

		public static GameObject Obj(string name, GameObject parent, string tag = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			if (tag != null) go.tag = tag;
			go.SetActive(active);
			return go;
		}

		public static T Add<T>(GameObject go) where T : Component, new()
		{
			return go.GetComponent<T>() ?? go.AddComponent<T>();
		}

		public static T Comp<T>(string name, GameObject parent, bool active = true, string tag = null) where T : Component, new()
		{
			return Add<T>(Obj(name, parent, tag, active));
		}

		/// <summary>A blank art placeholder: it carries the visual components the scripts ask of such objects.</summary>
		public static GameObject Art(string name, GameObject parent, bool active = true, string tag = null)
		{
			GameObject go = Obj(name, parent, tag, active);
			Add<UISprite>(go);
			Add<UILabel>(go);
			Add<AudioSource>(go);
			Add<Animator>(go);
			foreach (UITweener tw in new UITweener[] { Add<TweenScale>(go), Add<TweenPosition>(go), Add<TweenColor>(go), Add<TweenRotation>(go) })
			{
				tw.enabled = false;
				tw.duration = 0.3f;
			}
			return go;
		}

		/// <summary>Calls the handler when the tween ends, as the scene's OnFinished wiring does.</summary>
		public static void OnEnd(UITweener tw, EventDelegate.Callback handler) { tw.AddOnFinished(handler); }

		/// <summary>Places a script's unset labels (all, or those named) as art under a panel, where the screen shows them.</summary>
		static void LabelsUnder(MonoBehaviour owner, GameObject panel, params string[] names)
		{
			foreach (FieldInfo f in owner.GetType().GetFields())
				if (f.FieldType == typeof(UILabel) && f.GetValue(owner) == null && (names.Length == 0 || Array.IndexOf(names, f.Name) >= 0))
					f.SetValue(owner, Art(f.Name, panel).GetComponent<UILabel>());
		}

		static readonly Type[] artTypes = { typeof(GameObject), typeof(Transform), typeof(UILabel), typeof(UISprite),
			typeof(TweenScale), typeof(TweenPosition), typeof(TweenColor), typeof(TweenRotation), typeof(AudioSource), typeof(Animator) };

		/// <summary>
		/// Fills every inspector slot that the areas left unset and that holds art (an object, a label, a
		/// sprite, a tween, a sound) with a blank placeholder child named after the slot: a GameObject slot
		/// gets an inactive one (popups and effects start hidden), a component slot an active one.
		/// </summary>
		static void FillBlanks()
		{
			foreach (GameObject go in new List<GameObject>(Host.Objects))
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				{
					if (mb.GetType().Assembly != typeof(GameManager).Assembly) continue;
					foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					{
						if (Array.IndexOf(artTypes, f.FieldType) < 0 || f.IsDefined(typeof(HideInInspector), false)) continue;
						if (f.GetValue(mb) is UnityEngine.Object o && o) continue;
						GameObject art = Art(f.Name, go, f.FieldType != typeof(GameObject));
						f.SetValue(mb, f.FieldType == typeof(GameObject) ? art
							: typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(f.FieldType).Invoke(art, null));
					}
				}
		}
	}
}
