/*
 * Maps a Cin_Type letter to DiaryType after upper-casing, so "e" and "E" both give
 * Communication_Email. Unlisted letters, multi-letter values and an empty string all fall through
 * to Unknown.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy {

	/// <remarks>Ԯܩݯڭۡכ​FileDiary.Cin_Type</remarks>
	internal static class DiaryTypes {
		public static DiaryType Parse(string? Value) {
			// Letters B, H, J, L, U, X, Y and Z have no case here, so rows using them come out as
			// Unknown.
			DiaryType res = Value.Coalesce().ToUpperInvariant()
			switch {
				"A" => DiaryType.Action,
				"C" => DiaryType.Date_Critical,
				"D" => DiaryType.Dictation,
				"E" => DiaryType.Communication_Email,
				"F" => DiaryType.Action_Fixed_Date,
				"G" => DiaryType.Document_Signed,
				"I" => DiaryType.OtherId,
				"K" => DiaryType.PhotoId,
				"M" => DiaryType.Communication_PostalMail,
				"N" => DiaryType.Note,
				"O" => DiaryType.Date_Court,
				"P" => DiaryType.Appointment,
				"Q" => DiaryType.CheckRequest,
				"R" => DiaryType.Reminder,
				"S" => DiaryType.Date_Statute,
				"T" => DiaryType.Communication_Phone,
				"V" => DiaryType.CorporateId,
				"W" => DiaryType.Communication_Sms,
				_ => DiaryType.Unknown
			};
			return res;
		}
	}

}
