// Stand-in for Unity's Object.Instantiate: clones an object with its children and components; references
// into the original's hierarchy point at the clone's own parts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original is GameObject ? (GameObject)original : original is Component ? ((Component)original).gameObject : null;
			// Objects other than a GameObject or Component come back uncopied here; Unity's
			// Instantiate copies them too, a Material for one.
			if (source == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject root = Copy (source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Value is MonoBehaviour) Remap ((MonoBehaviour)kv.Value, map);
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			Engine.AwakeTree (root);
			return map [original];
		}

		static GameObject Copy (GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject (g.name) { tag = g.tag, layer = g.layer };
			c.activeSelfValue = g.activeSelfValue;
			map [g] = c;
			map [g.transform] = c.transform;
			if (parent != null) c.transform.SetParentKeepLocal (parent);
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localRotation = g.transform.localRotation;
			c.transform.localScale = g.transform.localScale;
			foreach (Component k in g.components) {
				if (k is Transform || k.destroyed) continue;
				Component n = (Component)Activator.CreateInstance (k.GetType ());
				n.go = c;
				c.components.Add (n);
				if (k is MonoBehaviour)
					foreach (FieldInfo f in Fields (k.GetType ())) f.SetValue (n, f.GetValue (k));
				if (k is Behaviour) ((Behaviour)n).enabled = ((Behaviour)k).enabled;
				k.CopyTo (n);
				map [k] = n;
			}
			foreach (Transform child in g.transform.children.ToArray ())
				Copy (child.gameObject, c.transform, map);
			return c;
		}

		static IEnumerable<FieldInfo> Fields (Type t)
		{
			foreach (FieldInfo f in t.GetFields (BindingFlags.Public | BindingFlags.Instance))
				if (!f.IsInitOnly && f.DeclaringType != typeof(Behaviour)) yield return f;
		}

		static void Remap (MonoBehaviour m, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields (m.GetType ())) {
				object v = f.GetValue (m);
				Object o = v as Object;
				Object n;
				if (!ReferenceEquals (o, null) && map.TryGetValue (o, out n)) f.SetValue (m, n);
				else if (v is Object[]) {
					Object[] a = (Object[])((Object[])v).Clone ();
					for (int i = 0; i < a.Length; i++)
						if (!ReferenceEquals (a [i], null) && map.TryGetValue (a [i], out n)) a [i] = n;
					f.SetValue (m, a);
				}
			}
		}
	}
}
