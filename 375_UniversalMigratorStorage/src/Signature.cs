/*
 * Holds SHA-1 and MD5 hash texts for content, both empty by default.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static System.TyperefExtensions_Typeref;

namespace UniversalMigrator.Storage
{
	public class Signature : OwnedMember
	{
		public string SHA1
		{ get; set; } = Empty
			;
		public string MD5
		{ get; set; } = Empty
			;

		/// <summary>
		/// Only the SHA-1 text appears in debugger output.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(SHA1)
		;
	}
}
