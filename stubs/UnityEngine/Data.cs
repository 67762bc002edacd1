// Stand-in for the Unity engine: PlayerPrefs, JsonUtility and the serializer's rule that serialized fields are never null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	// Kept in PlayerPrefs.json in Application.persistentDataPath and written at each change, so a second start finds them.
	public static class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		private static string _file;
		private static Store _store;

		private static Store store
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (file != _file)
				{
					_file = file;
					_store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
				}
				return _store;
			}
		}

		/// <summary>
		/// Writes the whole file on every Set, unlike Unity, which keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		private static void save()
		{
			File.WriteAllText(_file, JsonSerializer.Serialize(_store));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return store.ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return store.floats.TryGetValue(key, out float value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return store.strings.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			store.ints[key] = value;
			save();
		}

		public static void SetFloat(string key, float value)
		{
			store.floats[key] = value;
			save();
		}

		public static void SetString(string key, string value)
		{
			store.strings[key] = value;
			save();
		}
	}

	// The public fields of [Serializable] classes, as Unity's JsonUtility reads and writes them.
	public static class JsonUtility
	{
		private static readonly JsonSerializerOptions _options = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { serializedFieldsOnly } }
		};

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), _options);
		}

		public static T FromJson<T>(string json)
		{
			T obj = JsonSerializer.Deserialize<T>(json, _options);
			Serialization.initFields(obj);
			return obj;
		}

		/// <summary>
		/// Unity's JsonUtility also writes private fields marked [SerializeField]. This resolver
		/// keeps only the public fields that System.Text.Json lists.
		/// </summary>
		private static void serializedFieldsOnly(JsonTypeInfo info)
		{
			if (info.Kind != JsonTypeInfoKind.Object) return;
			for (int i = info.Properties.Count - 1; i >= 0; i--)
			{
				FieldInfo field = info.Properties[i].AttributeProvider as FieldInfo;
				if (field == null || typeof(Object).IsAssignableFrom(field.FieldType)) info.Properties.RemoveAt(i);
			}
		}
	}

	internal static class Serialization
	{
		// Null public fields of a string, List<>, array or [Serializable] class type become empty instances, as Unity's serializer makes them.
		internal static void initFields(object obj, int depth = 0)
		{
			if (obj == null || depth > 7) return;
			foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (field.IsInitOnly) continue;
				Type type = field.FieldType;
				object value = field.GetValue(obj);
				if (value == null)
				{
					if (type == typeof(string)) value = string.Empty;
					else if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
					else if (isList(type) || isSerializableClass(type)) value = Activator.CreateInstance(type);
					field.SetValue(obj, value);
				}
				if (isSerializableClass(type)) initFields(value, depth + 1);
			}
		}

		private static bool isList(Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
		}

		private static bool isSerializableClass(Type type)
		{
			return type.IsClass && type != typeof(string) && !type.IsArray && !isList(type) && type.IsDefined(typeof(SerializableAttribute), false)
				&& !typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null;
		}
	}
}
