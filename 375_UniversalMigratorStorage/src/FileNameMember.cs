/*
 * Stores a file name and its extension as separate strings. Explicit IFileName members read and
 * write these same two properties, so the interface and the public names always agree.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using static System.StringExtensions_Join;
using static System.StringExtensions_NullAndEmpty;
using static System.TyperefExtensions_Typeref;

namespace UniversalMigrator.Storage
{
	public class FileNameMember : OwnedMember
	, IFileName
	{
		string IFileName.FileName
		{ get => Name; set => Name = value; }
		string IFileName.FileNameExtension
		{ get => Extension; set => Extension = value; }

		public string Name
		{ get; set; } = Empty
			;
		public string Extension
		{ get; set; } = Empty
			;

		/// <summary>
		/// Debugger text passes only the non-blank parts to JoinDot, so a missing extension or name
		/// leaves no stray separator.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add
		(
			new string?[] { Name, Extension }.WhereIsNotBlank().JoinDot()
		)
		;
	}
}
