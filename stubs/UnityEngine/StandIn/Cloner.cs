// Unity engine stand-in: Instantiate's copying, prefab placeholders and asset files (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine.StandIn
{
	public static class Cloner
	{
		const int FillDepth = 4;
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		static readonly Dictionary<GameObject, string[]> onClickCalls = new Dictionary<GameObject, string[]>();

		/// <summary>A prefab path loads a placeholder GameObject named after the file, carrying the MonoBehaviour class of that name when one exists.
		/// A <c>.prefab</c> file at that path holds the prefab's persistent onClick calls, one a line: <c>BUTTON_PATH METHOD [ARG]</c> (a public method of the button's own script, else of the nearest parent's, up to the prefab's, with the argument the line gives; a bool method is a toggle's value-changed call, and at an input field, its value-changed call),
		/// <c>+CLASS</c> for another MonoBehaviour the prefab's root carries, <c>/PATH +CLASS</c> for an object it holds (see <see cref="SceneObjects"/>),
		/// and the shape of its serialized fields (see <see cref="Shape"/>).</summary>
		internal static GameObject Prefab(string name, string file = null)
		{
			if (prefabs.TryGetValue(name, out GameObject prefab) && !prefab.destroyed) return prefab;
			prefab = new GameObject(name, typeof(RectTransform)) { asset = true, placeholder = true };
			Type type = FindClass(name);
			if (type != null) prefab.AddComponent(type);
			if (file != null && file.EndsWith(".prefab"))
			{
				onClickCalls[prefab] = File.ReadAllLines(file);
				foreach (string line in onClickCalls[prefab])
					if (line.StartsWith("+")) prefab.AddComponent(FindClass(line.Substring(1).Trim()) ?? throw new InvalidOperationException("prefab " + name + ": no class " + line));
					else SceneObjects.Make(line, prefab.transform, default);
			}
			return prefabs[name] = prefab;
		}

		static void WireOnClick(GameObject clone, string[] lines)
		{
			foreach (string line in lines)
			{
				string[] word = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (word.Length < 2 || word.Length > 3 || word[0].StartsWith("#") || word[0].StartsWith("/") || word[1].StartsWith("+") || word[1].StartsWith("=")) continue;
				// a button the prefab holds and no serialized field names is made at its path
				Transform target = clone.transform;
				foreach (string part in word[0].Split('/'))
					target = target.Find(part) ?? Child(target, part, null);
				// the method of the button's own script, else of the nearest object above it that has one (a list item, the prefab's root):
				// without an argument, with the one the line gives (BUTTON_PATH METHOD ARG), or a toggle's bool
				Func<Component, MethodInfo> methodOf = c => c.GetType().GetMethods().FirstOrDefault(m => m.Name == word[1] && m.GetParameters().Length == word.Length - 2)
					?? (word.Length == 2 ? c.GetType().GetMethod(word[1], new[] { typeof(bool) }) : null);
				Component script = null;
				for (Transform t = target; script == null && t != null; t = t == clone.transform ? null : t.parent)
					script = t.gameObject.components.FirstOrDefault(c => methodOf(c) != null);
				if (script == null) throw new InvalidOperationException("prefab " + clone.name + ": no " + word[1] + " for " + word[0]);
				// an input field's call is its value-changed one
				UI.InputField input = target.GetComponent<UI.InputField>();
				if (input != null)
				{
					MethodInfo method = script.GetType().GetMethod(word[1], Type.EmptyTypes);
					input.onValueChanged.AddListener(_ => { try { method.Invoke(script, null); } catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); } });
					continue;
				}
				MethodInfo called = methodOf(script);
				if (called.GetParameters().Length == 1 && word.Length == 2)
					Persist(target.GetComponent<UI.Toggle>() ?? target.gameObject.AddComponent<UI.Toggle>(), script, called, null);
				else
					Persist(target.GetComponent<UI.Button>() ?? target.gameObject.AddComponent<UI.Button>(), script, called,
						word.Length == 3 ? new[] { Convert.ChangeType(word[2], called.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) } : null);
			}
		}

		// a persistent call stays with the button (or toggle) when Instantiate copies it, aimed at the copy of its script when that was copied too
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<UI.Selectable, Tuple<Component, MethodInfo, object[]>> persistent = new System.Runtime.CompilerServices.ConditionalWeakTable<UI.Selectable, Tuple<Component, MethodInfo, object[]>>();

		static void Persist(UI.Selectable selectable, Component script, MethodInfo method, object[] arg)
		{
			persistent.AddOrUpdate(selectable, Tuple.Create(script, method, arg));
			Action<object[]> call = args => { try { method.Invoke(script, args); } catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); } };
			if (selectable is UI.Toggle toggle) toggle.onValueChanged.AddListener(isOn => call(new object[] { isOn }));
			else ((UI.Button)selectable).onClick.AddListener(() => call(arg));
		}

		static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>();
		static Cloner() { AppDomain.CurrentDomain.AssemblyLoad += (s, e) => classes.Clear(); }

		public static Type FindClass(string name)
		{
			if (classes.TryGetValue(name, out Type found)) return found;
			found = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
				.Where(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
				.OrderBy(t => t.Namespace == null ? 0 : 1).FirstOrDefault();
			return classes[name] = found;
		}

		internal static ScriptableObject Asset(Type type, string file, string name)
		{
			ScriptableObject asset = (ScriptableObject)Activator.CreateInstance(type, true);
			asset.name = name;
			if (file != null) FromJson(File.ReadAllText(file), asset);
			return asset;
		}

		//---------------------------------------------------------------- Instantiate
		internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Component comp)
			{
				GameObject go = (GameObject)Clone(comp.gameObject, parent, worldPositionStays);
				return go.components[comp.gameObject.components.IndexOf(comp)];
			}
			if (!(original is GameObject source))
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<object, object>(), true);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = Mirror(source, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map.ToArray())
				if (pair.Key is Component from) CopyFields(from, pair.Value, map, from.GetType().Assembly == typeof(Object).Assembly);
			foreach (KeyValuePair<object, object> pair in map.ToArray())
				if (pair.Key is UI.Selectable from && persistent.TryGetValue(from, out Tuple<Component, MethodInfo, object[]> call))
					Persist((UI.Selectable)pair.Value, map.TryGetValue(call.Item1, out object copy) ? (Component)copy : call.Item1, call.Item2, call.Item3);
			onClickCalls.TryGetValue(source, out string[] calls);
			if (source.placeholder)
			{
				Shape shape = new Shape(calls);
				foreach (Component c in clone.components.ToArray()) Fill(c, c, "", shape, 1, new HashSet<Type> { c.GetType() });
				// PATH +CLASS where no serialized field is PATH: a child the prefab holds there, carrying CLASS (its fields PATH/FIELD)
				foreach (KeyValuePair<string, List<Type>> extra in shape.extra.Where(e => !shape.used.Contains(e.Key)))
				{
					Transform target = clone.transform;
					foreach (string part in extra.Key.Split('/'))
						target = target.Find(part) ?? Child(target, part, null);
					foreach (Type t in extra.Value)
					{
						Component c = target.gameObject.AddComponent(t);
						Fill(c, c, extra.Key, shape, 2, new HashSet<Type> { t });
					}
				}
				foreach ((object target, FieldInfo field, string path) link in shape.links) link.field.SetValue(link.target, Follow(clone, link.path, link.field.FieldType));
			}
			if (calls != null) WireOnClick(clone, calls);
			clone.transform.SetParent(parent, worldPositionStays);
			clone.constructing = false;
			Host.RefreshActivation(clone);
			return clone;
		}

		static GameObject Mirror(GameObject source, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name) { constructing = true, layer = source.layer, tag = source.tag };
			if (!source.activeSelf) go.SetActive(false);
			map[source] = go;
			if (go.transform.GetType() != source.transform.GetType()) go.AddComponent(source.transform.GetType());
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Attach(go);
					go.components.Add(copy);
					map[c] = copy;
				}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = Mirror(child.gameObject, map);
				childCopy.transform.SetParent(go.transform, false);
				childCopy.constructing = false;
			}
			return go;
		}

		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		static IEnumerable<FieldInfo> Fields(Type type, bool all)
		{
			for (Type t = type; t != null && !engineBases.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (all ? !f.IsInitOnly : IsSerialized(f)) yield return f;
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField));
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map, bool all)
		{
			foreach (FieldInfo f in Fields(from.GetType(), all))
				f.SetValue(to, Map(f.GetValue(from), map));
		}

		static object Map(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType || value is Delegate) return value;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Object) return value;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Map(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Map(item, map));
				return copy;
			}
			if (value.GetType().IsDefined(typeof(SerializableAttribute), false) && value.GetType().GetConstructor(Type.EmptyTypes) != null)
			{
				object copy = Activator.CreateInstance(value.GetType());
				map[value] = copy;
				CopyFields(value, copy, map, true);
				return copy;
			}
			return value;
		}

		/// <summary>The shape a prefab gives its serialized fields, from its <c>.prefab</c> file; FIELD is a field of the prefab's
		/// scripts, or OUTER/FIELD a field of the object that the field OUTER holds (of each element alike):
		/// <c>FIELD[N]</c> an array or list of N elements (a blank one each, also where the field's initializer left empty slots), <c>FIELD +CLASS</c> each blank object of the field
		/// also carries CLASS (its fields filled alike; a PATH that no field names is a child made there, carrying CLASS), <c>FIELD = A,B,C</c> the values of a field of numbers, enums or strings (an array or list with commas;
		/// a number or enum field of an array's elements: one each, in turn),
		/// <c>FIELD = OTHER</c> for a field of an object: the object that the field OTHER holds (its component of FIELD's type; OTHER/N the Nth element of an array), <c>FIELD = null</c> one the prefab leaves empty.</summary>
		class Shape
		{
			public readonly Dictionary<string, int> size = new Dictionary<string, int>();
			public readonly Dictionary<string, List<Type>> extra = new Dictionary<string, List<Type>>();
			public readonly Dictionary<string, string> values = new Dictionary<string, string>();
			public readonly List<(object, FieldInfo, string)> links = new List<(object, FieldInfo, string)>();
			public readonly HashSet<string> used = new HashSet<string>();	// the extra keys that named a field
			readonly Dictionary<string, int> taken = new Dictionary<string, int>();

			// A,B,C for a field of an array's elements: each element takes the next value
			public string Next(string key, string text)
			{
				string[] parts = text.Split(',');
				taken.TryGetValue(key, out int n);
				taken[key] = n + 1;
				return parts[n % parts.Length];
			}

			public Shape(string[] lines)
			{
				foreach (string line in lines ?? new string[0])
				{
					string[] word = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
					if (word.Length == 0 || word[0].StartsWith("#") || word[0].StartsWith("+") || word[0].StartsWith("/")) continue;
					int open = word[0].IndexOf('[');
					if (word.Length == 1 && open > 0 && word[0].EndsWith("]")) size[word[0].Substring(0, open)] = int.Parse(word[0].Substring(open + 1, word[0].Length - open - 2));
					else if (word.Length == 2 && word[1].StartsWith("+"))
					{
						if (!extra.ContainsKey(word[0])) extra[word[0]] = new List<Type>();
						extra[word[0]].Add(FindClass(word[1].Substring(1).Trim()) ?? throw new InvalidOperationException("prefab shape: no class " + word[1]));
					}
					else if (word.Length == 2 && word[1].StartsWith("=")) values[word[0]] = word[1].Substring(1).Trim();
				}
			}
		}

		/// <summary>Gives each empty serialized field of the target what Unity deserializes for it: an object field a blank object of
		/// its declared type, on a child of the host named after the field; a [Serializable] class field a new instance filled the
		/// same way; an array of either two blank elements (or the prefab's size); any other array or list an empty one; and the
		/// values and components the prefab's shape gives.</summary>
		static void Fill(object target, Component host, string path, Shape shape, int depth, HashSet<Type> chain)
		{
			foreach (FieldInfo f in Fields(target.GetType(), false))
			{
				string key = path.Length == 0 ? f.Name : path + "/" + f.Name;
				Type type = f.FieldType;
				bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
				Type element = type.IsArray ? type.GetElementType() : isList ? type.GetGenericArguments()[0] : null;
				if (shape.values.TryGetValue(key, out string text))
				{
					if (text == "null") f.SetValue(target, null);
					else if (typeof(Object).IsAssignableFrom(type)) shape.links.Add((target, f, text));
					else f.SetValue(target, Parse(element == null && type != typeof(string) ? shape.Next(key, text) : text, type, element, isList));
					continue;
				}
				if (f.GetValue(target) != null && !(shape.size.ContainsKey(key) && f.GetValue(target) is IList current && current.Cast<object>().All(e => e == null))) continue;
				if (element != null)
				{
					bool blanks = typeof(Object).IsAssignableFrom(element) || IsPlainSerializable(element);
					int count = shape.size.TryGetValue(key, out int n) ? n : blanks && !isList ? 2 : 0;
					IList items = isList ? (IList)Activator.CreateInstance(type) : Array.CreateInstance(element, count);
					for (int i = 0; i < count; i++)
					{
						object item = blanks ? Element(host, element, f.Name + i, key, shape, depth, chain) : element.IsValueType ? Activator.CreateInstance(element) : null;
						if (isList) items.Add(item); else items[i] = item;
					}
					f.SetValue(target, items);
				}
				else if (typeof(Object).IsAssignableFrom(type) || IsPlainSerializable(type)) f.SetValue(target, Element(host, type, f.Name, key, shape, depth, chain));
			}
		}

		/// <summary>A scene's object as the scene holds it: the serialized fields of its script given blank objects, as a prefab placeholder's are,
		/// in the shape that the scene's file <c>Scenes/N.prefab</c> beside the program gives (the values set on the script in the scene).</summary>
		internal static void Fill(Component script)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Scenes", script.name + ".prefab");
			Fill(script, script, "", new Shape(File.Exists(file) ? File.ReadAllLines(file) : null), 1, new HashSet<Type> { script.GetType() });
		}

		static object Parse(string text, Type type, Type element, bool isList)
		{
			Func<string, Type, object> one = (s, t) => t.IsEnum ? Enum.Parse(t, s.Trim()) : t == typeof(string) ? s.Trim() : Convert.ChangeType(s.Trim(), t, System.Globalization.CultureInfo.InvariantCulture);
			if (element == null) return one(text, type);
			string[] parts = text.Length == 0 ? new string[0] : text.Split(',');
			IList items = isList ? (IList)Activator.CreateInstance(type) : Array.CreateInstance(element, parts.Length);
			for (int i = 0; i < parts.Length; i++)
				if (isList) items.Add(one(parts[i], element)); else items[i] = one(parts[i], element);
			return items;
		}

		// the object at a path of fields from the clone's scripts, as the given type: the GameObject or its component of that type
		static Object Follow(GameObject clone, string path, Type type)
		{
			object at = clone;
			foreach (string name in path.Split('/'))
			{
				IEnumerable<object> owners = at is GameObject go ? go.components.Cast<object>() : new[] { at };
				at = (at is IList list && int.TryParse(name, out int index) ? list[index] : null)
					?? owners.Select(o => Fields(o.GetType(), false).FirstOrDefault(f => f.Name == name)?.GetValue(o)).FirstOrDefault(v => v != null)
					?? throw new InvalidOperationException("prefab " + clone.name + ": no field " + path);
			}
			GameObject held = at is GameObject g ? g : ((Component)at).gameObject;
			return type == typeof(GameObject) ? held : held.GetComponent(type);
		}

		static bool IsPlainSerializable(Type type)
		{
			return type.IsClass && !type.IsAbstract && !typeof(Object).IsAssignableFrom(type) && type != typeof(string)
				&& type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null;
		}

		static object Element(Component host, Type type, string name, string key, Shape shape, int depth, HashSet<Type> chain)
		{
			if (!IsPlainSerializable(type))
			{
				Object blank = Blank(host, type, name, key, shape, depth, chain);
				GameObject go = blank is GameObject g ? g : (blank as Component)?.gameObject;
				if (go != null && shape.extra.TryGetValue(key, out List<Type> extra))
				{
					shape.used.Add(key);
					foreach (Type t in extra)
						if (go.GetComponent(t) == null)
						{
							Component c = go.AddComponent(t);
							if (depth <= FillDepth && !chain.Contains(t)) Fill(c, c, key, shape, depth + 1, new HashSet<Type>(chain) { t });
						}
				}
				return blank;
			}
			object value = Activator.CreateInstance(type);
			if (depth <= FillDepth && !chain.Contains(type)) Fill(value, Child(host, name, null), key, shape, depth + 1, new HashSet<Type>(chain) { type });
			return value;
		}

		static Object Blank(Component owner, Type type, string name, string key, Shape shape, int depth, HashSet<Type> chain)
		{
			if (type.IsAbstract || chain.Contains(type)) return null;
			if (type == typeof(GameObject)) return Child(owner, name, null).gameObject;
			if (typeof(Transform).IsAssignableFrom(type)) return Child(owner, name, type);
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (depth > FillDepth) return null;
				Component c = Child(owner, name, null).gameObject.AddComponent(type);
				Fill(c, c, key, shape, depth + 1, new HashSet<Type>(chain) { type });
				return c;
			}
			if (type.GetConstructor(Type.EmptyTypes) == null) return null;
			Object blank = (Object)Activator.CreateInstance(type);
			blank.name = name;
			return blank;
		}

		static Transform Child(Component owner, string name, Type transformType)
		{
			GameObject go = new GameObject(name, transformType ?? owner.transform.GetType());
			go.constructing = true;
			go.transform.SetParent(owner.transform, false);
			go.constructing = false;
			return go.transform;
		}

		//---------------------------------------------------------------- JSON into fields
		public static void FromJson(string json, object target)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) Read(doc.RootElement, target);
		}

		static void Read(JsonElement element, object target)
		{
			foreach (FieldInfo f in Fields(target.GetType(), false))
				if (element.TryGetProperty(f.Name, out JsonElement value))
					f.SetValue(target, Value(value, f.FieldType));
		}

		static object Value(JsonElement e, Type type)
		{
			if (type.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString()) : Enum.ToObject(type, e.GetInt32());
			if (type.IsArray)
			{
				Type et = type.GetElementType();
				Array array = Array.CreateInstance(et, e.GetArrayLength());
				int i = 0;
				foreach (JsonElement item in e.EnumerateArray()) array.SetValue(Value(item, et), i++);
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement item in e.EnumerateArray()) list.Add(Value(item, type.GetGenericArguments()[0]));
				return list;
			}
			if (type == typeof(string) || type.IsPrimitive) return e.Deserialize(type);
			object obj = Activator.CreateInstance(type, true);
			Read(e, obj);
			return obj;
		}
	}
}
