// Does the device's part for the Android stand-in in stubs/Android: starts MainActivity, then reads one
// action a line from standard input (type TEXT, tap ID, back) and prints the screen after each.
using System;
using System.Reflection;
using Android.Widget;

namespace RankingCalculator
{
	class Program
	{
		static void Main ()
		{
			MainActivity activity = new MainActivity ();
			activity.PerformCreate (null);
			PrintScreen (activity);

			string line;
			while ((line = Console.ReadLine ()) != null)
			{
				string[] words = line.Trim ().Split (' ', 2);
				string argument = words.Length > 1 ? words [1] : "";
				FieldInfo id = typeof (Resource.Id).GetField (argument);
				if (words [0] == "type")
					activity.FindViewById<EditText> (Resource.Id.rankingNumber).Text = argument;
				else if (words [0] == "tap" && id != null)
					activity.FindViewById ((int)id.GetValue (null)).PerformClick ();
				else if (words [0] == "back")
					activity.OnBackPressed ();
				else
				{
					Console.WriteLine ("unknown action or id: " + line);
					continue;
				}
				PrintScreen (activity);
				if (activity.IsFinishing)
					break;
			}
		}

		/// <summary>
		/// Prints what the screen shows: the ranking, the table, the class and the classes up and down.
		/// </summary>
		static void PrintScreen (MainActivity activity)
		{
			Console.WriteLine ("ranking [" + activity.FindViewById<EditText> (Resource.Id.rankingNumber).Text + "] "
				+ (activity.FindViewById<ToggleButton> (Resource.Id.toggleMenWoman).Checked ? "women" : "men")
				+ " | class " + activity.FindViewById<TextView> (Resource.Id.rankResult).Text
				+ " | up " + activity.FindViewById<TextView> (Resource.Id.rankInc).Text
				+ " | down " + activity.FindViewById<TextView> (Resource.Id.rankDec).Text);
		}
	}
}
