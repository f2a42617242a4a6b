/*
 * Holds the options that control how a source path is matched against a list of matters, together
 * with the matters themselves. The boolean flags pick which separator characters count as letters,
 * which matching methods run and which matter fields are searched. The prediction extension reads
 * these flags to build its tokenizer and matcher, and it calls GetTextFields to pull each matter's
 * searchable text. Matches compares two settings value by value, so callers can tell whether an
 * earlier prediction still applies.
 */
using System.Collections.Immutable;
using System.Text.Matching;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Wpf;

public record PredictionSettings : DisplayRecord
{
	/// <summary>
	/// Returns a copy with Predict_Start_At reset to 0 and every other property kept; the original
	/// instance is unchanged.
	/// </summary>
	public PredictionSettings Normalize()
		=> this with
		{
			Predict_Start_At = 0
		};

	/// <summary>
	/// Candidate matters used by the single-argument Predict overload; it defaults to empty rather
	/// than null.
	/// </summary>
	public ImmutableList<MatterJsonView> Matters { get; init; } = [];

	public int Predict_Start_At { get; init; }

	public bool Predict_Period_IsLetter { get; init; }

	public bool Predict_Dash_IsLetter { get; init; }

	public bool Predict_Underscore_IsLetter { get; init; }

	public int Predict_Path_Depth { get; init; }

	/// <summary>
	/// Number of trailing path segments fed to the search: the configured depth plus the last
	/// segment itself, so a depth of 2 uses three segments.
	/// </summary>
	public int Predict_Path_Depth_IncludeSelf
		=> Predict_Path_Depth + 1;

	public bool Predict_Method_Exact { get; init; }

	public bool Predict_Method_Cambridge { get; init; }

	public bool Predict_Method_Hamming { get; init; }

	public bool Predict_Method_SoundsLike { get; init; }

	public bool Predict_SearchIn_PracticeArea_Name { get; init; }

	public bool Predict_SearchIn_ResponsibleAttorney_Name { get; init; }

	public bool Predict_SearchIn_Client_DisplayNumber { get; init; }

	public bool Predict_SearchIn_Client_Name { get; init; }

	public bool Predict_SearchIn_Matter_DisplayNumber { get; init; }

	public bool Predict_SearchIn_Matter_Name { get; init; }

	public bool Predict_SearchIn_Matter_Description { get; init; }

	public bool Predict_SearchIn_Matter_Status { get; init; }

	public bool Predict_SearchIn_Location_Name { get; init; }

	public bool Predict_SearchIn_Location_Description { get; init; }

	public string Source_Path { get; init; } = "";

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Predict_Start_At)
			.Data.Add(Source_Path);

	/// <summary>
	/// When both arguments are null, every lifted comparison is null == null and both Matters fall
	/// back to empty, so the result is true. When only one is null, any value-typed property
	/// compares a value with null, so the result is false.
	/// </summary>
	public static bool Matches(PredictionSettings? Left, PredictionSettings? Right)
	{
		return Left?.Predict_Start_At == Right?.Predict_Start_At
			&& Left?.Predict_Period_IsLetter == Right?.Predict_Period_IsLetter
			&& Left?.Predict_Dash_IsLetter == Right?.Predict_Dash_IsLetter
			&& Left?.Predict_Underscore_IsLetter == Right?.Predict_Underscore_IsLetter
			&& Left?.Predict_Path_Depth == Right?.Predict_Path_Depth
			&& Left?.Predict_Method_Exact == Right?.Predict_Method_Exact
			&& Left?.Predict_Method_Cambridge == Right?.Predict_Method_Cambridge
			&& Left?.Predict_Method_Hamming == Right?.Predict_Method_Hamming
			&& Left?.Predict_Method_SoundsLike == Right?.Predict_Method_SoundsLike
			&& Left?.Predict_SearchIn_PracticeArea_Name == Right?.Predict_SearchIn_PracticeArea_Name
			&& Left?.Predict_SearchIn_ResponsibleAttorney_Name == Right?.Predict_SearchIn_ResponsibleAttorney_Name
			&& Left?.Predict_SearchIn_Client_DisplayNumber == Right?.Predict_SearchIn_Client_DisplayNumber
			&& Left?.Predict_SearchIn_Client_Name == Right?.Predict_SearchIn_Client_Name
			&& Left?.Predict_SearchIn_Matter_DisplayNumber == Right?.Predict_SearchIn_Matter_DisplayNumber
			&& Left?.Predict_SearchIn_Matter_Name == Right?.Predict_SearchIn_Matter_Name
			&& Left?.Predict_SearchIn_Matter_Description == Right?.Predict_SearchIn_Matter_Description
			&& Left?.Predict_SearchIn_Matter_Status == Right?.Predict_SearchIn_Matter_Status
			&& Left?.Predict_SearchIn_Location_Name == Right?.Predict_SearchIn_Location_Name
			&& Left?.Predict_SearchIn_Location_Description == Right?.Predict_SearchIn_Location_Description
			&& Left?.Source_Path == Right?.Source_Path
			&& (Left?.Matters ?? []).SequenceEqual(Right?.Matters ?? []);
	}

	/// <summary>
	/// Returns ten slots in a fixed order, one per searchable field, with null in each slot whose
	/// flag is off. A field that is turned off therefore leaves a null in its slot rather than
	/// shifting the later fields.
	/// </summary>
	public string?[] GetTextFields(MatterJsonView Value)
		=> [
			Predict_SearchIn_PracticeArea_Name ? Value.PracticeArea_Name : null,
			Predict_SearchIn_ResponsibleAttorney_Name ? Value.ResponsibleAttorney_Name : null,
			Predict_SearchIn_Client_DisplayNumber ? Value.Client_DisplayNumber : null,
			Predict_SearchIn_Client_Name ? Value.Client_Name : null,
			Predict_SearchIn_Matter_DisplayNumber ? Value.Matter_DisplayNumber : null,
			Predict_SearchIn_Matter_Name ? Value.Matter_Name : null,
			Predict_SearchIn_Matter_Description ? Value.Matter_Description : null,
			Predict_SearchIn_Matter_Status ? Value.Matter_Status : null,
			Predict_SearchIn_Location_Name ? Value.Location_Name : null,
			Predict_SearchIn_Location_Description ? Value.Location_Description : null
		];
}
