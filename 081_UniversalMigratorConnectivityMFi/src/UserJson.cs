/*
 * Describes a user account read from server JSON, keyed by a numeric id and shown in the debugger
 * by its account name.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.MFiles
{
	[DebuggerDisplay(AST.DefaultDebuggerDisplay), Serializable]
	public record UserJson : JsonRecord<long>
	{
		/// <summary>
		/// Maps the JSON key "UserId" onto the inherited Id.
		/// </summary>
		[JsonPropertyName("UserId")]
		public override long Id
		{
			get => base.Id;
			init => base.Id = value;
		}




		public bool InternalUser { get; init; }
		public bool IsAdminUser  { get; init; }
		public string AccountName { get; init; }



		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
					.Data.Add(AccountName)
			;
	}
}
