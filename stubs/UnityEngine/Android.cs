// Stand-in for Unity's bridge to Android's Java side (AndroidJavaObject, AndroidJavaClass): no Android here, so
// an Intent keeps what is set and put on it, and startActivity writes the chooser and its intent to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public AndroidJavaObject(string className)
		{
		}

		/// <summary>
		/// setAction, setType and putExtra keep their value and return the same object, as Intent's setters do.
		/// </summary>
		public T Call<T>(string methodName, params object[] args)
		{
			values[methodName == "putExtra" ? (string)args[0] : methodName.Substring(3)] = args[args.Length - 1];
			return (T)(object)this;
		}

		/// <summary>
		/// startActivity(chooser): writes the chooser's title and its intent's action, type and extras.
		/// </summary>
		public void Call(string methodName, params object[] args)
		{
			var chooser = ((AndroidJavaObject)args[0]).values;
			var intent = ((AndroidJavaObject)chooser["EXTRA_INTENT"]).values;
			Console.WriteLine(methodName + ": " + chooser["EXTRA_TITLE"] + ": "
				+ string.Join(", ", intent.Select(pair => pair.Key + "=" + pair.Value)));
		}

		/// <summary>
		/// A string field answers its own name; any other field is an object of its own.
		/// </summary>
		public T GetStatic<T>(string fieldName)
		{
			return (T)(typeof(T) == typeof(string) ? fieldName : (object)new AndroidJavaObject(fieldName));
		}

		/// <summary>
		/// createChooser(intent, title): an intent that wraps the given one with its title.
		/// </summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			var chooser = new AndroidJavaObject("android.content.Intent");
			chooser.values["EXTRA_INTENT"] = args[0];
			chooser.values["EXTRA_TITLE"] = args[1];
			return (T)(object)chooser;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
