/*
 * Immutable holder pairing a sub-score type and its status with an integer value and a label, all
 * set once in the constructor and exposed through getter-only properties.
 */
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.MyDrive
{
	[ExcludeFromCodeCoverage]
	public class MyDriveComponentScoreDisplayData
	{
		public MyDriveComponentScoreDisplayData(SubScoreType scoreType, ScoreStatus scoreStatus, int value, string label)
		{
			ScoreType = scoreType;
			ScoreStatus = scoreStatus;
			Value = value;
			Label = label;
		}

		public SubScoreType ScoreType { get; }

		public ScoreStatus ScoreStatus { get; }
		
		public int Value { get; }
		
		public string Label { get; }
	}
}
