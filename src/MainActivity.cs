using System;
using System.Text;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Net;
using Android.Content;
using Android.Views;
using Android.Text;

namespace RankingCalculator
{
	/// <summary>
	/// Main Activity.
	/// </summary>
	[Activity (MainLauncher = true)]

	public class MainActivity : Activity
	{

        #region Attributes

        // Men
        private const string rangeMen = "1;10;1;30;11;70;31;150;71;310;151;630;311;1270;631;2550;1271;5110;2551;10230;5111;20470;10231;30770;20471;30771;30771;1;2014";
		// Woman
		private const string rangeWoman = "2;10;1;24;11;45;25;75;46;144;76;284;145;554;285;1074;555;2074;1075;4024;2075;7824;4025;11824;7825;11825;11825;2;2014";
        /// <summary>
        /// Holds the active table split on ';', or null until OnCreate picks one. Index 0 and the
        /// last two fields are never read here; indexes 1 to 26 are class bounds, and the odd
        /// indexes carry the upper point bound of each class, N1 at 1 up to R9 at 25. Index 26 is
        /// the value used past R9.
        /// </summary>
        private static string[] _currentRange;
		#endregion

		#region Methods
		/// <summary>
		/// Parent OnCreate
		/// </summary>
		/// <param name="bundle"></param>
		protected override void OnCreate (Bundle bundle)
		{

			// The base call must come before SetContentView and every FindViewById below.
			base.OnCreate (bundle);

			//Set our view from the "main" layout resource
			SetContentView (Resource.Layout.Main);

			#region Define UI Handlers

			// Go to http://TennisPlattform.ch
			Button goToTennisPlattform = FindViewById<Button> (Resource.Id.tennisPlattform);
			// Opens the site through the system browser with an ActionView intent.
			goToTennisPlattform.Click += GoToTennisPlattform_Click;

			// Plus Button
			Button plusButton = (Button)FindViewById(Resource.Id.plusButton);
			// Minus Button
			Button minusButton = (Button)FindViewById(Resource.Id.minusButton);
			// Define the EventHandlers for the plus and minus button
			plusButton.Click += plusButton_Click;
			minusButton.Click += minusButton_Click;

			// Classification buttons
			Button N1 = (Button)FindViewById (Resource.Id.N1);
			// These buttons are only wired here; the value each one writes comes from the odd
			// index of _currentRange that its handler reads.
			Button N2 = (Button)FindViewById (Resource.Id.N2);
			Button N3 = (Button)FindViewById (Resource.Id.N3);
			Button N4 = (Button)FindViewById (Resource.Id.N4);
			Button R1 = (Button)FindViewById (Resource.Id.R1);
			Button R2 = (Button)FindViewById (Resource.Id.R2);
			Button R3 = (Button)FindViewById (Resource.Id.R3);
			Button R4 = (Button)FindViewById (Resource.Id.R4);
			Button R5 = (Button)FindViewById (Resource.Id.R5);
			Button R6 = (Button)FindViewById (Resource.Id.R6);
			Button R7 = (Button)FindViewById (Resource.Id.R7);
			Button R8 = (Button)FindViewById (Resource.Id.R8);
			Button R9 = (Button)FindViewById (Resource.Id.R9);
			Button Clear = (Button)FindViewById (Resource.Id.buttonClear);

			//Register the onClickListener with the implementation above
			N1.Click += N1_Click;
			N2.Click += N2_Click;
			N3.Click += N3_Click;
			N4.Click += N4_Click;
			R1.Click += R1_Click;
			R2.Click += R2_Click;
			R3.Click += R3_Click;
			R4.Click += R4_Click;
			R5.Click += R5_Click;
			R6.Click += R6_Click;
			R7.Click += R7_Click;
			R8.Click += R8_Click;
			R9.Click += R9_Click;
			Clear.Click += Clear_Click;

			#endregion

			#region Settings (Classification)
			// Check if gender was already selected
			ISharedPreferences prefs = GetSharedPreferences ("RankingCalculatorSettings", FileCreationMode.Private);
			bool defaultBool = false;
			// False is read as men and true as women, so a first launch with no stored key starts
			// on the men table.
			bool menWomanBool = prefs.GetBoolean ("MenWoman", defaultBool);

            // Get the saved calculator Value
            string DefaultValue = "";
            string CalculatorValue = prefs.GetString ("CalculatorValue", DefaultValue);

			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			//Register the onClickListener with the implementation above
			rankingNumber.TextChanged += rankingNumber_TextChanged; 
            // Assigning Text fires the TextChanged handler wired just above; _currentRange is
            // still null at this point, so the update it triggers does nothing until the call at
            // the end of OnCreate.
            rankingNumber.Text = CalculatorValue;


			ToggleButton toggleMenWoman = (ToggleButton)FindViewById (Resource.Id.toggleMenWoman);

			//Register the onClickListener with the implementation above
			toggleMenWoman.Click += toggleMenWoman_Click;

            // The toggle state is set from the stored flag, not from layout defaults, so it
            // matches the table chosen on the next line.
            if (menWomanBool == false)
			{
				toggleMenWoman.Checked = false;
				_currentRange = rangeMen.Split (';');
			}
			else
			{
				toggleMenWoman.Checked = true;
				_currentRange = rangeWoman.Split (';');
			}
            #endregion

            // Runs once _currentRange is set, so a value restored from preferences is shown with
            // its class on start.
            UpdateRankingScreenInformation();

        }

		/// <summary>
		/// Clear Activity interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Clear_Click (object sender, EventArgs e)
		{
			// Clear Screen
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			// An empty text fails to parse in the update, which blanks the three result views.
			rankingNumber.Text = "";
			// Update the Screen
			UpdateRankingScreenInformation ();
        }

        /// <summary>
        /// Save default calculator value when jump back from Activity
        /// </summary>
        public override void OnBackPressed()
        {
            // The value is only stored on Back; leaving the screen any other way does not save it.
            base.OnBackPressed();
            // Save the last calculator Value
            ISharedPreferences prefs = GetSharedPreferences("RankingCalculatorSettings", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            EditText rankingNumber = (EditText)FindViewById(Resource.Id.rankingNumber);
            editor.PutString("CalculatorValue", rankingNumber.Text);
            // Commit writes synchronously, so the value is on disk before the activity finishes.
            editor.Commit();
        }

        /// <summary>
        /// Toggle between men and woman
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toggleMenWoman_Click (object sender, EventArgs e)
		{
			ISharedPreferences prefs = GetSharedPreferences ("RankingCalculatorSettings", FileCreationMode.Private);
			ISharedPreferencesEditor editor = prefs.Edit ();
			bool  defaultBool = false;
			bool menWomanBool = prefs.GetBoolean ("MenWoman", defaultBool);
			// Switches from the stored flag, not from the toggle's Checked state, so the flag and
			// the table stay paired: true gives the men table and stores false, and the reverse.
			if (menWomanBool == true) { 
				_currentRange = rangeMen.Split (';');
				editor.PutBoolean ("MenWoman", false);
				} 
			else {
				_currentRange = rangeWoman.Split (';');
				editor.PutBoolean ("MenWoman", true);
				}
			UpdateRankingScreenInformation ();
			// The screen is refreshed before the flag is committed; the flag only matters on the
			// next read, so this order has no visible effect.
			editor.Commit();
		}
        
		/// <summary>
		/// Update view while range change.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event.</param>
		void rankingNumber_TextChanged (object sender, TextChangedEventArgs e)
		{ 
			// Deselect the buttons
			ResetRankingButtons ();
			// Every text change, typed or set in code, recomputes the result.
			UpdateRankingScreenInformation ();
		}


		/// <summary>
		/// Go to http://TennisPlattform.ch
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void GoToTennisPlattform_Click (object sender, EventArgs e)
		{
			Android.Net.Uri uri = Android.Net.Uri.Parse ("http://tennisplattform.ch");
			Intent intent = new Intent (Intent.ActionView, uri);
			StartActivity (intent);
		}

		/// <summary>
		/// Minus button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void minusButton_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			// Also the fallback: when the text does not parse, the field is set to 1.
			int rankingValue = 1;

			try {
				// Extract the ranking value from the screen
				rankingValue = Int32.Parse (rankingNumber.Text) - 1;

				// Make sure that the value is not smaller than 0
				if (rankingValue < 1) {
					// The floor is 1, so 1 minus gives 1; zero and negatives never come from this
					// button.
					rankingValue = 1;
				}
			} catch {

			}
			// Update the Ranking
			rankingNumber.Text = rankingValue.ToString ();

			// Update the Screen
			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// Plus button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void plusButton_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			// Also the fallback for text that does not parse, so plus on an empty field gives 1,
			// not 2.
			int rankingValue = 1;
			try {
				// Extract the ranking value from the screen
				rankingValue = Int32.Parse (rankingNumber.Text) + 1;
			} catch {

			}
			// Update the Ranking
			rankingNumber.Text = rankingValue.ToString ();

			// Update the Screen
			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// R9 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void R9_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			// Puts the R9 upper bound in the field, which classifies as R9 itself.
			rankingNumber.Text =  _currentRange [25];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// R8 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void R8_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [23];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// R7 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void R7_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [21];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// R6 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void R6_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [19];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// R5 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void R5_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [17];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// R4 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void R4_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [15];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// R3 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void R3_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [13];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// R2 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void R2_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [11];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// R1 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void R1_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [9];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// N4 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void N4_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [7];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// N3 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void N3_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [5];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// N2 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void N2_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [3];

			UpdateRankingScreenInformation ();
		}

		/// <summary>
		/// N1 button interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void N1_Click (object sender, EventArgs e)
		{
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			rankingNumber.Text = _currentRange [1];

			UpdateRankingScreenInformation ();
		}


		/// <summary>
		/// Reset ranking buttons highlights
		/// </summary>
		private void ResetRankingButtons ()
		{
			Button N1 = (Button)FindViewById (Resource.Id.N1);
			Button N2 = (Button)FindViewById (Resource.Id.N2);
			Button N3 = (Button)FindViewById (Resource.Id.N3);
			Button N4 = (Button)FindViewById (Resource.Id.N4);
			Button R1 = (Button)FindViewById (Resource.Id.R1);
			Button R2 = (Button)FindViewById (Resource.Id.R2);
			Button R3 = (Button)FindViewById (Resource.Id.R3);
			Button R4 = (Button)FindViewById (Resource.Id.R4);
			Button R5 = (Button)FindViewById (Resource.Id.R5);
			Button R6 = (Button)FindViewById (Resource.Id.R6);
			Button R7 = (Button)FindViewById (Resource.Id.R7);
			Button R8 = (Button)FindViewById (Resource.Id.R8);
			Button R9 = (Button)FindViewById (Resource.Id.R9);
		}


		/// <summary>
		/// Update the screen according to current range
		/// </summary>
		private void UpdateRankingScreenInformation ()
		{
			// Every step depends on _currentRange; with a null table nothing is touched, including
			// the three result views.
			EditText rankingNumber = (EditText)FindViewById (Resource.Id.rankingNumber);
			// Check if classification is already set
			if (_currentRange != null)
			{
				// Point at the end of the ranking
				rankingNumber.SetSelection (rankingNumber.Length ()); //will place curso at the end of the text

				// Make sure the range is chosen.
				if (_currentRange.Length > 25)
				{
					TextView rankResult = (TextView)FindViewById (Resource.Id.rankResult);
					TextView rankInc = (TextView)FindViewById (Resource.Id.rankInc);
					TextView rankDec = (TextView)FindViewById (Resource.Id.rankDec);

					RankUtil rankUtil = new RankUtil ();

					int iRank = 0;
					try
					{
						// Empty text or text that does not parse blanks the results and returns
						// early.
						iRank = Int32.Parse (rankingNumber.Text);
					} catch
					{
						// Screen reset
						rankResult.Text = " ";
						rankInc.Text = " ";
						rankDec.Text = " ";
						return;
					}

					int classificationKey = 0;
					// Check that the ranking is valid.
					if (iRank > 0)
					{

						// Get Single classification must return a value
						classificationKey = rankUtil.GetSingleClassification (_currentRange, iRank);

						// Check that the classification is valid
						if (classificationKey > 0) 
						{
							// Get the higher next classification
							int nextDec = rankUtil.GetNextClassification (RankUtil.NextClassification.NEXT_UPPER, classificationKey, _currentRange);
							// Get the lower next classification
							int nextInc = rankUtil.GetNextClassification (RankUtil.NextClassification.NEXT_LOWER, classificationKey, _currentRange);

							// classificationKey is the upper bound of the matched class, so this
							// shows its label, for example 300 on the men table gives 310, shown
							// as R1.
							rankResult.Text = rankUtil.GetClassification (classificationKey, _currentRange);

							// There is the potential to get a negative return
							if ((iRank - nextDec) > 0) 
							{
								rankInc.Text = rankUtil.GetClassification (nextDec, _currentRange) + " =" + nextDec
								+ " (-" + (iRank - nextDec) + ")";
							} else 
							{
								// In this cas the rank can't go higher display Zero
								rankInc.Text = rankUtil.GetClassification (nextDec, _currentRange) + " =" + nextDec
								+ " (-" + 0 + ")";
							}

							// Manage the potential negative
							if ((iRank - classificationKey) <= 0) 
							{
								rankDec.Text = rankUtil.GetClassification (nextInc, _currentRange) + " =" + (classificationKey + 1)
									+ " (+" + (classificationKey + 1 - iRank) + ")";
							} else 
							{
								rankDec.Text = rankUtil.GetClassification (nextInc, _currentRange) + " =" + nextInc 
									+ " (+" + 0 + ")";
							}
						} else 
						{
							// if Something goes wrong do a reset
							rankResult.Text = " ";
							rankInc.Text = " ";
							rankDec.Text = " ";
						}
					} else
					{
						// if Something goes wrong do a reset
						rankResult.Text = " ";
						rankInc.Text = " ";
						rankDec.Text = " ";
					}
				}
			}
		}

        #endregion
    }
}
