using System;
using System.IO;
using Android.Widget;
using Xunit;

// MainActivity keeps its table in a static field, and every test shares the stand-in's data folder.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace RankingCalculator.Tests
{
	/// <summary>
	/// The screen's jobs, through MainActivity as the stand-in starts it; each test from an empty data folder.
	/// </summary>
	public class MainActivityTests
	{
		public MainActivityTests ()
		{
			string data = Path.Combine (AppContext.BaseDirectory, "data");
			if (Directory.Exists (data))
				Directory.Delete (data, true);
		}

		static MainActivity Start ()
		{
			MainActivity activity = new MainActivity ();
			activity.PerformCreate (null);
			return activity;
		}

		static EditText Ranking (MainActivity activity)
		{
			return activity.FindViewById<EditText> (Resource.Id.rankingNumber);
		}

		static void Tap (MainActivity activity, int id)
		{
			activity.FindViewById (id).PerformClick ();
		}

		static void AssertResults (MainActivity activity, string result, string inc, string dec)
		{
			Assert.Equal (result, activity.FindViewById<TextView> (Resource.Id.rankResult).Text);
			Assert.Equal (inc, activity.FindViewById<TextView> (Resource.Id.rankInc).Text);
			Assert.Equal (dec, activity.FindViewById<TextView> (Resource.Id.rankDec).Text);
		}

		[Fact]
		public void TypedRankingShowsItsClassAndNeighbours ()
		{
			MainActivity activity = Start ();
			Ranking (activity).Text = "300";
			AssertResults (activity, "R1", "N4 =150 (-150)", "R2 =311 (+11)");

			Ranking (activity).Text = "5";
			AssertResults (activity, "N1", "N1 =10 (-0)", "N2 =11 (+6)");

			Ranking (activity).Text = "40000";
			AssertResults (activity, "R9", "R8 =30770 (-9230)", "R9 =30771 (+0)");
		}

		[Fact]
		public void PlusAndMinusStepWithFloorOne ()
		{
			MainActivity activity = Start ();
			Ranking (activity).Text = "1";
			Tap (activity, Resource.Id.minusButton);
			Assert.Equal ("1", Ranking (activity).Text);
			Tap (activity, Resource.Id.plusButton);
			Assert.Equal ("2", Ranking (activity).Text);
			AssertResults (activity, "N1", "N1 =10 (-0)", "N2 =11 (+9)");

			Ranking (activity).Text = "abc";
			Tap (activity, Resource.Id.plusButton);
			Assert.Equal ("1", Ranking (activity).Text);
			Ranking (activity).Text = "abc";
			Tap (activity, Resource.Id.minusButton);
			Assert.Equal ("1", Ranking (activity).Text);
		}

		[Fact]
		public void ClassButtonPutsItsUpperBound ()
		{
			MainActivity activity = Start ();
			Tap (activity, Resource.Id.N3);
			Assert.Equal ("70", Ranking (activity).Text);
			AssertResults (activity, "N3", "N2 =30 (-40)", "N4 =71 (+1)");
		}

		[Fact]
		public void ClearAndBadTextBlankTheResults ()
		{
			MainActivity activity = Start ();
			Ranking (activity).Text = "300";
			Tap (activity, Resource.Id.buttonClear);
			Assert.Equal ("", Ranking (activity).Text);
			AssertResults (activity, " ", " ", " ");

			foreach (string text in new[] { "abc", "0" })
			{
				Ranking (activity).Text = "300";
				Ranking (activity).Text = text;
				AssertResults (activity, " ", " ", " ");
			}
		}

		[Fact]
		public void ToggleSwitchesTableAndNextStartKeepsIt ()
		{
			MainActivity activity = Start ();
			Assert.False (activity.FindViewById<ToggleButton> (Resource.Id.toggleMenWoman).Checked);
			Ranking (activity).Text = "300";
			Tap (activity, Resource.Id.toggleMenWoman);
			AssertResults (activity, "R3", "R2 =284 (-16)", "R4 =555 (+255)");

			activity = Start ();
			Assert.True (activity.FindViewById<ToggleButton> (Resource.Id.toggleMenWoman).Checked);
			Ranking (activity).Text = "300";
			AssertResults (activity, "R3", "R2 =284 (-16)", "R4 =555 (+255)");

			Tap (activity, Resource.Id.toggleMenWoman);
			AssertResults (activity, "R1", "N4 =150 (-150)", "R2 =311 (+11)");
			Assert.False (Start ().FindViewById<ToggleButton> (Resource.Id.toggleMenWoman).Checked);
		}

		[Fact]
		public void BackKeepsTheValueForTheNextStart ()
		{
			MainActivity activity = Start ();
			Ranking (activity).Text = "300";
			activity.OnBackPressed ();

			activity = Start ();
			Assert.Equal ("300", Ranking (activity).Text);
			AssertResults (activity, "R1", "N4 =150 (-150)", "R2 =311 (+11)");
		}

		[Fact]
		public void LinkOpensTennisPlattform ()
		{
			MainActivity activity = Start ();
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter ();
			Console.SetOut (output);
			try
			{
				Tap (activity, Resource.Id.tennisPlattform);
			}
			finally
			{
				Console.SetOut (console);
			}
			Assert.Contains ("android.intent.action.VIEW http://tennisplattform.ch", output.ToString ());
		}
	}
}
