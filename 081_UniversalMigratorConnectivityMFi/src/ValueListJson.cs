/*
 * Holds the shared fields of server object definitions read from JSON, named in the debugger by
 * Name; ValueListJson reuses them unchanged as a value list definition.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles
{
	[Serializable]
	public record ObjectDefinitionBaseJson : JsonRecord<long>
	{
		public string Name { get; init; }
		public string NamePlural { get; init; }
		public bool Hierarchial { get; init; }
		public bool CanHaveFiles { get; init; }
		public bool HasOwner { get; init; }
		public long Owner { get; init; }
		public long OwnerPropertyDef { get; init; }
		public bool RealObjectType { get; init; }
		public bool AllowAdding { get; init; }
		public long DefaultPropertyDef { get; init; }
		public bool External { get; init; }
		public bool IsAddingAllowedForUser { get; init; }


		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
					.Data.Add(Name)
			;
	}



	/// <summary>
	/// Adds no members and inherits every field and the debugger display from the base record.
	/// </summary>
	[Serializable]
	public record ValueListJson : ObjectDefinitionBaseJson;
}
