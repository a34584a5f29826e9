// Stands in for the parts of Mono.Android that RankingCalculator calls, since Android can't run here:
// an activity builds its views from the app's own layout file, and views raise their events in code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
	}

	/// <summary>
	/// One screen. The host starts it with PerformCreate; SetContentView reads the layout beside the built program.
	/// </summary>
	public class Activity : Android.Content.Context
	{
		Dictionary<int, View> _views = new Dictionary<int, View> ();

		public bool IsFinishing { get; private set; }

		/// <summary>
		/// Starts the activity, as Android does: runs OnCreate.
		/// </summary>
		public void PerformCreate (Bundle savedInstanceState)
		{
			OnCreate (savedInstanceState);
		}

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		/// <summary>
		/// Finds the layout's name and the views' ids in the app's Resource class, and creates each view
		/// of Resources/layout/NAME.axml that has an android:id, of its element's type, with its android:text.
		/// </summary>
		public void SetContentView (int layoutResID)
		{
			Type resource = GetType ().Assembly.GetTypes ().First (t => t.Name == "Resource");
			string name = resource.GetNestedType ("Layout").GetFields ().First (f => (int)f.GetValue (null) == layoutResID).Name;
			XNamespace android = "http://schemas.android.com/apk/res/android";
			_views.Clear ();
			foreach (XElement element in XElement.Load (Path.Combine (AppContext.BaseDirectory, "Resources", "layout", name + ".axml")).DescendantsAndSelf ())
			{
				string id = (string)element.Attribute (android + "id");
				if (id == null)
					continue;
				Widget.TextView view = (Widget.TextView)Activator.CreateInstance (Type.GetType ("Android.Widget." + element.Name.LocalName));
				view.Text = (string)element.Attribute (android + "text") ?? "";
				_views [(int)resource.GetNestedType ("Id").GetField (id.Substring (id.IndexOf ('/') + 1)).GetValue (null)] = view;
			}
		}

		/// <summary>
		/// The view with that id, or null when the layout has none.
		/// </summary>
		public View FindViewById (int id)
		{
			return _views.GetValueOrDefault (id);
		}

		public T FindViewById<T> (int id) where T : View
		{
			return (T)FindViewById (id);
		}

		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		public void Finish ()
		{
			IsFinishing = true;
		}
	}
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Net
{
	public class Uri
	{
		readonly string _uriString;

		Uri (string uriString)
		{
			_uriString = uriString;
		}

		public static Uri Parse (string uriString)
		{
			return new Uri (uriString);
		}

		public override string ToString ()
		{
			return _uriString;
		}
	}
}

namespace Android.Text
{
	public class TextChangedEventArgs : EventArgs
	{
	}
}

namespace Android.Views
{
	public class View
	{
		public event EventHandler Click;

		/// <summary>
		/// A tap on the view: raises Click.
		/// </summary>
		public virtual void PerformClick ()
		{
			Click?.Invoke (this, EventArgs.Empty);
		}
	}
}

namespace Android.Widget
{
	public class TextView : View
	{
		string _text = "";

		public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

		/// <summary>
		/// Setting the text, typed or in code, raises TextChanged as on Android.
		/// </summary>
		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				TextChanged?.Invoke (this, new Android.Text.TextChangedEventArgs ());
			}
		}

		public int Length ()
		{
			return _text.Length;
		}
	}

	public class EditText : TextView
	{
		public int SelectionStart { get; private set; }

		public void SetSelection (int index)
		{
			SelectionStart = index;
		}
	}

	public class Button : TextView
	{
	}

	public class ToggleButton : Button
	{
		public bool Checked { get; set; }

		/// <summary>
		/// A tap flips Checked, then raises Click.
		/// </summary>
		public override void PerformClick ()
		{
			Checked = !Checked;
			base.PerformClick ();
		}
	}
}
