/*
 * Records that deserialize a contact-group list response: ResponseJson holds an optional array of
 * ContactGroupJson and a total count, and each group may hold member records and the user who last
 * changed its status. Each record extends the base GetDebuggerDisplayBuilder chain with its own
 * id, data and status fields.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.ContactGroups.List
{
	/// <summary>
	/// GroupId is exposed as the IHasId&lt;string&gt; Id only through an explicit interface
	/// implementation, so callers see Id only through that interface.
	/// </summary>
	public record ContactGroupJson : JsonBase, IHasId<string>
	{
		/// <inheritdoc/>
		string IHasId<string>.Id
		{
			get
			{
				return GroupId;
			}
		}
		public string GroupId { get; init; } = default!;
		public string GroupName { get; init; } = default!;
		public string GroupDescription { get; init; } = default!;
		/// <summary>
		/// Nullable, so a null Members stays distinct from an empty array.
		/// </summary>
		public ImmutableArray<ContactGroupMemberJson>? Members { get; init; } = default!;
		public string ClientGroupStatus { get; init; } = default!;
		public DateTimeOffset ClientGroupStatusModifiedDate { get; init; } = default!;
		public ContactGroupStatusModifiedByJson ClientGroupStatusModifiedBy { get; init; } = default!;
		public bool Active { get; init; } = default!;
		public bool IsLinkedToQuickBooks { get; init; } = default!;
		public bool Trashed { get; init; } = default!;

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(GroupId)
				.Data.Add(GroupName, GroupDescription)
				.Status.Add(ClientGroupStatus)
				.Status.IsEnabled(Active)
				.Status.IsDeleted(Trashed)
				;
		}
	}
	/// <inheritdoc/>
	public record ContactGroupMemberJson : JsonBase<string>, IEquatable<ContactGroupMemberJson>
	{
		public string FirstName { get; init; } = default!;
		public string LastName { get; init; } = default!;
		public string PreferredName { get; init; } = default!;
		public string BusinessName { get; init; } = default!;
		public string ClientStatus { get; init; } = default!;

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Id is not declared here and comes from the JsonBase<string> base.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(Id)
				.Data.Add(FirstName, LastName, PreferredName)
				.Status.Add(ClientStatus)
				;
		}
	}
	/// <inheritdoc/>
	public record ContactGroupStatusModifiedByJson : JsonBase, IEquatable<ContactGroupStatusModifiedByJson>
	{
		public string UserGuid { get; init; } = default!;
		public bool IsCurrentUser { get; init; } = default!;
		public string LastName { get; init; } = default!;
		public string FirstName { get; init; } = default!;
		public string PreferredName { get; init; } = default!;

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// UserGuid and PreferredName are left out of the debugger display.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(FirstName, LastName)
				;
		}
	}

	public record ResponseJson : JsonBase
	{
		public ImmutableArray<ContactGroupJson>? ClientGroups { get; init; } = default!;
		/// <summary>
		/// TotalCount is stored apart from ClientGroups and is not computed from its length.
		/// </summary>
		public long TotalCount { get; init; } = default!;
	}
}
