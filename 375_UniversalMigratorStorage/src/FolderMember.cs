/*
 * Holds a folder path relative to the root and shows that path in debugger output.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static System.TyperefExtensions_Typeref;

namespace UniversalMigrator.Storage
{
	public class FolderMember : OwnedMember
	{
		/// <summary>
		/// Starts as the root name that FolderNames builds from no parts, so a new member points at
		/// the root.
		/// </summary>
		public string RelativePath
		{ get; set; } = FolderNames.EmptyFolderName
			;
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(RelativePath)
		;
	}
}
