using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

/// <summary>Represents a row in the 'timeentrytemplatetype' table.</summary>
/// <remarks>Position: 72, Affinity: Data.</remarks>
internal record TimeEntryTemplateType : LegacyRecord<Int64>
{
	/// <remarks>Position: 1, Affinity: Data.</remarks>
	public required String? Subject { get; init; }
	
	/// <remarks>Position: 2, Affinity: Data.</remarks>
	public required String? Description { get; init; }
	
	/// <remarks>Position: 3, Affinity: Data.</remarks>
	public required Boolean IsBillable { get; init; }
	
	/// <remarks>Position: 4, Affinity: Data.</remarks>
	public required Int64 DisplayOrder { get; init; }
	
	/// <summary>
	/// Only the subject is added to the debugger display, after whatever the base record shows for
	/// the shared columns.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// Maps one reader row to a record; each column is read by name, so the column order in the
	/// table does not matter.
	/// </summary>
	private static TimeEntryTemplateType Parser(DataReaderParserContext Context)
	{
		// Every property is required, so adding a property without setting it here fails to
		// compile.
		return new TimeEntryTemplateType
		{
			Id = Context.TryParseLong("timeentrytemplatetypeid"),
			Subject = Context.TryParseString("subject"),
			Description = Context.TryParseString("description"),
			IsBillable = Context.TryParseBoolYN("billablestatus"),
			DisplayOrder = Context.TryParseLong("displayorder"),
		};
	}

	public static IAsyncEnumerable<TimeEntryTemplateType> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The table name is a constant, so the interpolated query never carries outside input.
		const String TableName = "timeentrytemplatetype";
		global::System.String SqlQuery = $"SELECT * FROM dbo.[{TableName}]";
		// Rows are produced lazily as the caller enumerates, and the token is handed on so a long
		// read can be cancelled.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
	}


	/// <summary>Prints all the members of this record in a human-readable format.</summary>
	public override String ToString()
	{
		var Builder = new global::System.Text.StringBuilder();
		Builder.Append("TimeEntryTemplateType");
		Builder.Append(" { ");
		// PrintMembers returns true once it has written at least one member; the extra space gives
		// "{ ... }" symmetric padding.
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		// Base members come first, so the shared columns print before this record's own.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("Subject = ");
		// The cast to Object appends nothing for a null string, so a missing subject prints as an
		// empty value.
		builder.Append((Object?)Subject);
		builder.Append(", ");
		builder.Append("Description = ");
		builder.Append((Object?)Description);
		builder.Append(", ");
		builder.Append("IsBillable = ");
		builder.Append(IsBillable.ToString());
		builder.Append(", ");
		builder.Append("DisplayOrder = ");
		builder.Append(DisplayOrder.ToString());
		// Always true because this record always writes its own members.
		return true;
	}

	/// <summary>Returns a hash code representing the current object using the <see cref="EqualityContract"/> type, <see cref="Subject"/>, <see cref="Description"/>, <see cref="IsBillable"/> and <see cref="DisplayOrder"/> fields.</summary>
	/// <returns>The hash code of this object.</returns>
	public override Int32 GetHashCode()
		=> (((base.GetHashCode() * -1521134295
			+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Subject!)) * -1521134295
			+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Description!)) * -1521134295
			+ global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(IsBillable)) * -1521134295
			+ global::System.Collections.Generic.EqualityComparer<System.Int64>.Default.GetHashCode(DisplayOrder);


	/// <summary>Check two instances of this object for value equality.</summary>
	/// <returns><see langword="true"/> if the objects have identical values, otherwise <see langword="false"/>.</returns>
	public virtual Boolean Equals(TimeEntryTemplateType? other)
		=> (Object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Subject, other.Subject) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Description, other.Description) && global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.Equals(IsBillable, other.IsBillable) && global::System.Collections.Generic.EqualityComparer<System.Int64>.Default.Equals(DisplayOrder, other.DisplayOrder));


	/// <summary>A record deriving from <see cref="TimeEntryTemplateType"/> must declare a copy-constructor that delegates to its base, i.e. must call its base's copy-constructor, e.g.
	/// <code>protected TimeEntryTemplateType(TimeEntryTemplateType original) : base(original) { }</code>
	/// </summary>
	/// <param name="original">The instance being copied.</param>
	[SetsRequiredMembers]
	protected TimeEntryTemplateType(TimeEntryTemplateType original) : base(original)
	{
		// The copy constructor backs the "with" expression, so each property added to the record
		// must also be copied here, or copies lose it.
		this.Subject = original.Subject;
		this.Description = original.Description;
		this.IsBillable = original.IsBillable;
		this.DisplayOrder = original.DisplayOrder;
	}
}
