/*
 * Immutable group record with a name, a GroupType and optional user id references. Its debugger
 * display puts the type in the type slot and the name in the data slot.
 */
using System;
using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json
{
	public record GroupJson : JsonBase<Int64, GroupJson>
	{
		public String Name
		{
			get => rr;
			init => rr = value;
		}
		String rr;

		public GroupType Type
		{
			get => rs;
			init => rs = value;
		}
		GroupType rs;

		/// <summary>
		/// Null means no user list was supplied, unlike an empty array.
		/// </summary>
		public ImmutableArray<IdReferenceJson<Int64, UserJson>>? Users
		{
			get => rt;
			init => rt = value;
		}
		ImmutableArray<IdReferenceJson<Int64, UserJson>>? rt;

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		{
			return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Name);
		}
	}
}
