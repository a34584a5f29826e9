using System;
using System.IO;
using Android.Content;

namespace RankingCalculator
{

	class RankUtil
	{
		#region Attributes
		// Local path
		private const string FILE_RANKING_DATA = "RankingData";
		/// <summary>
		/// The file names and lengths here are used only by the read and write helpers below.
		/// </summary>
		private const string FILE_RANKING_RANGE = "RankingRange";
		private const string FILE_PATH = "SmsRanking";
		// Static lengths
		private const int RANKING_DATA_LENGTH = 103;
		/// <summary>
		/// Reads return exactly this many characters. A shorter file leaves the rest as '\0'
		/// characters, and a longer one is cut off.
		/// </summary>
		private const int RANKING_RANGE_LENGTH = 125;

		private Java.IO.File _rankingDataFile;
		private Java.IO.File _rankingRangeFile;
		/// <summary>
		/// Static, so every RankUtil instance shares one offline flag.
		/// </summary>
		private static bool _offline;

		#endregion

		#region Enums
		public enum Classification
		{
			BEST,
			WORST,
			CURRENT,
			CURRENT_MONTH
		}

		public enum NextClassification
		{
			NEXT_UPPER,
			NEXT_LOWER
		}
		#endregion


		#region Public Methods
		/// <summary>
		/// Is Off Line Mode Activated
		/// </summary>
		/// <returns></returns>
		public bool IsOffline()
		{
			return _offline;
		}

		/// <summary>
		/// Set Off Line Mode
		/// </summary>
		/// <param name="offLine"></param>
		public void SetOffline(bool offLine)
		{
			_offline = offLine;
		}

		/// <summary>
		/// Update Ranking Data
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rankingData"></param>
		public void UpdateRankingData(Context context, string rankingData)
		{

			Java.IO.File dir = context.GetDir(FILE_PATH, FileCreationMode.Private);
			Java.IO.FileOutputStream fileOutput = null;

			try
			{
				_rankingDataFile = new Java.IO.File(dir, FILE_RANKING_DATA);

				fileOutput = new Java.IO.FileOutputStream(_rankingDataFile);
				byte[] bytes = new byte[rankingData.Length];
				for (int i = 0; i < rankingData.Length; i++)
				{
					// Convert.ToByte throws for a character above 255; the error reaches the
					// caller and the stream is still closed.
					bytes[i] = Convert.ToByte(rankingData[i]);
				}

				fileOutput.Write(bytes, 0, bytes.Length);

			} finally
			{
				fileOutput?.Close();
			}
		}


		/// <summary>
		/// Update ranking range
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rankingRange"></param>
		public void UpdateRankingRange(Context context, string rankingRange)
		{

			Java.IO.File dir = context.GetDir(FILE_PATH, FileCreationMode.Private);
			Java.IO.FileOutputStream fileOutput = null;

			try
			{
				_rankingRangeFile = new Java.IO.File(dir, FILE_RANKING_RANGE);
				fileOutput = new Java.IO.FileOutputStream(_rankingRangeFile);

				byte[] bytes = new byte[rankingRange.Length];
				for (int i = 0; i < rankingRange.Length; i++)
				{
					bytes[i] = Convert.ToByte(rankingRange[i]);
				}

				fileOutput.Write(bytes, 0, bytes.Length);

			} finally
			{
				fileOutput?.Close();
			}
		}

		/// <summary>
		/// Read ranking Data
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public string ReadRankingData(Context context)
		{
			byte[] bytes = new byte[RANKING_DATA_LENGTH];
			string rankingData = "";

			Java.IO.File dir = context.GetDir(FILE_PATH, FileCreationMode.Private);

			try
			{
				_rankingDataFile = new Java.IO.File(dir, FILE_RANKING_DATA);
				Java.IO.FileInputStream fileInput = new Java.IO.FileInputStream(_rankingDataFile);
				// One Read call may return fewer bytes than the buffer holds. Any bytes left
				// unfilled stay zero and are still appended as characters.
				fileInput.Read(bytes);

				for (int i = 0; i < RANKING_DATA_LENGTH; i++)
				{
					rankingData += Convert.ToChar(bytes[i]).ToString();
				}

				fileInput.Close();

			} catch
			{
			}
			// Returns an empty string when the file is missing or cannot be read, because the
			// catch discards the error.
			return rankingData;
		}

		/// <summary>
		/// Read Ranking Range
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public string ReadRankingRange(Context context)
		{

			byte[] bytes = new byte[RANKING_RANGE_LENGTH];
			string rankingRange = "";

			Java.IO.File dir = context.GetDir(FILE_PATH, FileCreationMode.Private);

			try
			{
				_rankingRangeFile = new Java.IO.File(dir, FILE_RANKING_RANGE);

				Java.IO.FileInputStream fileInput = new Java.IO.FileInputStream(_rankingRangeFile);
				fileInput.Read(bytes);

				for (int i = 0; i < RANKING_RANGE_LENGTH; i++)
				{
					rankingRange += Convert.ToChar(bytes[i]).ToString();
				}

				fileInput.Close();

			} catch
			{
			}

			return rankingRange;
		}

		/// <summary>
		/// Get Next Classification
		/// </summary>
		/// <param name="nextClassification"></param>
		/// <param name="currentClassification"></param>
		/// <param name="rankingKey"></param>
		/// <returns></returns>
		public int GetNextClassification(NextClassification nextClassification, int currentClassification,
									   string[] rankingKey)
		{
			// Scans the odd indexes 1 to 25 for the first upper bound at or above the given class
			// bound. Index 26 is within the loop but is skipped by the odd check.
			for (int i = 1; i <= 26; i++)
			{
				if (i % 2 == 1)
				{
					if (currentClassification <= Convert.ToInt32(rankingKey[i]))
					{
						if (nextClassification == NextClassification.NEXT_UPPER)
						{
							// NEXT_UPPER returns the previous odd bound, one class better. At N1
							// or N2 (i ≤ 3) it returns index 1, the N1 bound.
							if (i > 3)
								return Convert.ToInt32(rankingKey[i - 2]);
							else
								return Convert.ToInt32(rankingKey[1]);
						}
						else
						{
							if (nextClassification == NextClassification.NEXT_LOWER)
							{
								// NEXT_LOWER returns the next odd bound; at R9 (i = 25) it returns
								// index 26 instead of reading past the class bounds.
								if (i < 26 && i != 25)
									return Convert.ToInt32(rankingKey[i + 2]);
								else
									return Convert.ToInt32(rankingKey[26]);
							}
						}
					}
				}
			}

			// Reached only when the value is above every bound at the odd indexes.
			return 0;
		}

		/// <summary>
		/// Calculation Ranking Classification
		/// </summary>
		/// <param name="RankingKey"></param>
		/// <param name="ranking"></param>
		/// <returns></returns>
		public int GetSingleClassification(string[] RankingKey, int ranking)
		{

			// Classes are ordered so the first odd bound at or above the points wins. For the men
			// table, 31 → 70 (N3), and 5111 → 10230.
			for (int index = 1; index <= 26; index++)
			{
				if (index % 2 == 1) // odd numbers only
				{
					if (ranking <= Convert.ToInt32(RankingKey[index]))
					{
						return Convert.ToInt32(RankingKey[index]);
					}
				}
			}
			// Points above the R9 bound get the index 26 value.
			return Convert.ToInt32(RankingKey[26]);
		}


		/// <summary>
		/// Calculation Ranking Classification
		/// </summary>
		/// <param name="RankingKey"></param>
		/// <param name="RankingData"></param>
		/// <param name="classification"></param>
		/// <returns></returns>
		public int GetClassification(string[] RankingKey, string[] RankingData, Classification classification,
									 int month = 0)
		{
			// In the RankingData array, indexes 1 to 12 hold monthly values, and a value of 0 or
			// less means no entry for that month.
			int ranking = 0;
			if (classification == Classification.BEST || classification == Classification.WORST)
			{
				// Define worst and highest classification in a given event
				for (int index = 1; index <= 12; index++)
				{
					if(Convert.ToInt32(RankingData[index])>0)
						{
					// Set the shole reference.
					if (ranking < 1)
						ranking = Convert.ToInt32(RankingData[index]);
					else // Extreme values
					{
						if (classification == Classification.BEST)
						{
							if (ranking > Convert.ToInt32(RankingData[index]))
								ranking = Convert.ToInt32(RankingData[index]);
						}
						else
						{
							if (classification == Classification.WORST)
							{
								if (ranking < Convert.ToInt32(RankingData[index]))
									ranking = Convert.ToInt32(RankingData[index]);
							}
						}
					}}
				}
			}

			// Search last top position of the year.
			if (classification == Classification.CURRENT)
			{
				// CURRENT takes the latest month with a positive value.
				for (int index = 12; index >= 1; index--)
				{
					if(Convert.ToInt32(RankingData[index])>0)
						{
						ranking = Convert.ToInt32(RankingData[index]);
						break;
					}
				}
			}

			// Specify a given month, if month is empty the current
			// month is used
			if (classification == Classification.CURRENT_MONTH)
			{
				if (month > 0)
				{
					if(Convert.ToInt32(RankingData[month]) > 0)
						{
						ranking = Convert.ToInt32(RankingData[month]);
						}
				} else
				{
					// DateTime.Today.Month gives 1 to 12, which matches the month indexes.
					if(Convert.ToInt32(RankingData[DateTime.Today.Month]) > 0)
						{
						ranking = Convert.ToInt32(RankingData[DateTime.Today.Month]);
						}
				}
			}
			// With no positive value found, the index 26 value is returned.
			if (ranking > 0)
			{
				for (int index = 1; index <= 26; index++)
				{
					if (index % 2 == 1) // odd numbers only
					{
						if (ranking <= Convert.ToInt32(RankingKey[index])) 
							return Convert.ToInt32(RankingKey[index]); 
					}
				}
			}
			return Convert.ToInt32(RankingKey[26]);
		}

		/// <summary>
		/// Get Classification
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <param name="RankingKey"></param>
		/// <returns></returns>
		public string GetClassification(int KeyValue, string[] RankingKey)
		{

			int classificationNumber = 0;

			for (int i = 1; i <= 26; i++)
			{
				// The scan does not stop at the first match, so a value that appears twice, such
				// as adjacent equal bounds, labels from the last match. For odd i, i/2+1 and for
				// even i, i/2 both map a pair of indexes to one class number: 5 or 6 gives 3,
				// shown as N3.
				if (Convert.ToInt32(RankingKey[i]) == KeyValue)
				{
					if (i % 2 == 1)
					{
						classificationNumber = (i / 2) + 1;
					}
					else
					{
						classificationNumber = (i / 2);
					}
				}
			}	

			// Class numbers 1 to 4 are N1 to N4; numbers from 5 on are R1 and up, so 5 shows as
			// R1. With no match the number stays 0 and the label is "N0".
			if (classificationNumber > 4)
				return "R" + (classificationNumber - 4);
			else
				return "N" + classificationNumber;

		}
		#endregion
	}
}
