// Stands in for Android.Content of Mono.Android, which can't run here: preferences and private folders
// live in one data folder beside the built program, and no other app can be started.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
	public enum FileCreationMode
	{
		Private = 0
	}

	/// <summary>
	/// The app's access to its preferences, its private folders and other activities.
	/// </summary>
	public abstract class Context
	{
		/// <summary>
		/// The app's data folder: shared_prefs/ and the app_NAME folders.
		/// </summary>
		static readonly string DataFolder = Path.Combine (AppContext.BaseDirectory, "data");

		public ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode)
		{
			return new SharedPreferences (Path.Combine (DataFolder, "shared_prefs", name + ".xml"));
		}

		public Java.IO.File GetDir (string name, FileCreationMode mode)
		{
			return new Java.IO.File (Directory.CreateDirectory (Path.Combine (DataFolder, "app_" + name)).FullName);
		}

		/// <summary>
		/// The device has no browser or other app: it reports the intent it was asked to open.
		/// </summary>
		public void StartActivity (Intent intent)
		{
			Console.WriteLine ("StartActivity: " + intent.Action + " " + intent.Data);
		}
	}

	public class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";

		public Intent (string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public string Action { get; }
		public Android.Net.Uri Data { get; }
	}

	public interface ISharedPreferences
	{
		bool GetBoolean (string key, bool defValue);
		string GetString (string key, string defValue);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor PutString (string key, string value);
		bool Commit ();
	}

	/// <summary>
	/// One preferences file, Android's &lt;map&gt; of &lt;boolean&gt; and &lt;string&gt; entries; Commit writes it.
	/// </summary>
	class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		readonly string _path;
		readonly XElement _map;

		public SharedPreferences (string path)
		{
			_path = path;
			_map = File.Exists (path) ? XElement.Load (path) : new XElement ("map");
		}

		XElement Entry (string key)
		{
			return _map.Elements ().FirstOrDefault (e => (string)e.Attribute ("name") == key);
		}

		public bool GetBoolean (string key, bool defValue)
		{
			return (bool?)Entry (key)?.Attribute ("value") ?? defValue;
		}

		public string GetString (string key, string defValue)
		{
			return Entry (key)?.Value ?? defValue;
		}

		public ISharedPreferencesEditor Edit ()
		{
			return this;
		}

		public ISharedPreferencesEditor PutBoolean (string key, bool value)
		{
			Entry (key)?.Remove ();
			_map.Add (new XElement ("boolean", new XAttribute ("name", key), new XAttribute ("value", value)));
			return this;
		}

		public ISharedPreferencesEditor PutString (string key, string value)
		{
			Entry (key)?.Remove ();
			_map.Add (new XElement ("string", new XAttribute ("name", key), value));
			return this;
		}

		public bool Commit ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (_path));
			_map.Save (_path);
			return true;
		}
	}
}
