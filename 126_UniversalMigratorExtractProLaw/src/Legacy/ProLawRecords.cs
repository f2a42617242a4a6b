/*
 * Defines four immutable record types, each filled from one row of a SQL SELECT over a legacy
 * table. Each type's static ListAsync passes a connection string, a query whose columns are
 * renamed with aliases, and its private Parser to LegacyParser.ListAsync, which turns rows into
 * records. Parser reads each column by its alias, so the names in the SQL and in Parser must
 * match. Each record declares its copy constructor, EqualityContract, PrintMembers, Equals and
 * GetHashCode by hand, so a new property must be added to all five in step. Id is set from a query
 * column but belongs to the base LegacyRecord<string>.
 */
#pragma warning disable RCS1036 // Remove unnecessary blank line.

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using UniversalMigrator.Common.Mapping;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

/// <summary>
/// A legacy record instance. This record was originally present in the legacy data source.
/// </summary>
/// <remarks>
/// When the legacy extractor parses the legacy database, it creates an object instance of type <see cref="Matter"/>
/// representing this class. This type's properties map in the way defined in the legacy database's table. The type's
/// <see cref="object.ToString"/> method will output all of its properties in a format suited for <see
/// cref="Mapper"/>.
/// </remarks>
internal record Matter : LegacyRecord<string>
{
	/// <summary>
	/// Copy constructor that with-expressions use. SetsRequiredMembers lets it compile without
	/// initializing the required properties. The base copies its own state first, then each
	/// property here is copied by hand, so a property left out of this list would be lost in every
	/// clone.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
	protected Matter(Matter original) : base(original)
	{
		ReferenceCode = original.ReferenceCode;
		Client_ReferenceCode = original.Client_ReferenceCode;
		ReferenceCode_Matter1 = original.ReferenceCode_Matter1;
		ReferenceCode_Matter2 = original.ReferenceCode_Matter2;
		Client_Name = original.Client_Name;
		Subject = original.Subject;
		Description = original.Description;
		Notes = original.Notes;
		PracticeArea = original.PracticeArea;
		Opened_At = original.Opened_At;
		Status = original.Status;
	}

	/// <summary>
	/// Parser uses this constructor with an object initializer, where the required modifiers force
	/// every property below to be assigned.
	/// </summary>
	public Matter()
	{
	}

	/// <summary>
	/// Returning the exact type keeps a Matter unequal to an instance of any record type derived
	/// from it.
	/// </summary>
	protected override System.Type	EqualityContract	=>	typeof(Matter);

	public required string ReferenceCode
	{
		get;
		init;
	}

	public required string Client_ReferenceCode
	{
		get;
		init;
	}

	public required string ReferenceCode_Matter1
	{
		get;
		init;
	}

	public required string ReferenceCode_Matter2
	{
		get;
		init;
	}

	public required string Client_Name
	{
		get;
		init;
	}

	public required string Subject
	{
		get;
		init;
	}

	public required string Description
	{
		get;
		init;
	}

	public required string Notes
	{
		get;
		init;
	}

	public required string PracticeArea
	{
		get;
		init;
	}

	/// <summary>
	/// Filled from matdate1, which the SQL converts to text with CONVERT style 127 (ISO 8601), so
	/// the parser reads a string rather than a native date value.
	/// </summary>
	public required DateTimeOffset Opened_At
	{
		get;
		init;
	}

	public required string Status
	{
		get;
		init;
	}

	/// <summary>
	/// Adds Subject to the Data section and Status to the Status section. The ?? covers a Status
	/// that is null at runtime despite its non-nullable type, showing SpecialNames.Missing instead.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data
			.Add(Subject)
			.Status.Add(Status ?? SpecialNames.Missing);
	}

	/// <summary>
	/// Each key passed to Context is an alias from the query in ListAsync, such as "Matter ID" for
	/// Matter.matnum. Renaming an alias in one place without the other breaks that lookup.
	/// </summary>
	private static Matter	Parser(DataReaderParserContext	Context)
	{
		return new Matter
		{
			Id						=	Context.TryParseString("Matter ID", true),
			Client_Name				=	Context.TryParseString("Client Name", true),
			Client_ReferenceCode	=	Context.TryParseString("Client Reference Code", true),
			ReferenceCode			=	Context.TryParseString("Reference Code", true),
			ReferenceCode_Matter1	=	Context.TryParseString("Reference Code Matter 1", true),
			ReferenceCode_Matter2	=	Context.TryParseString("Reference Code Matter 2", true),
			Subject					=	Context.TryParseString("Subject", true),
			Description				=	Context.TryParseString("Description", true),
			Notes					=	Context.TryParseString("Notes", true),
			PracticeArea			=	Context.TryParseString("Practice Area", true),
			Opened_At				=	Context.TryParseDateTimeOffset("Opened At"),
			Status					=	Context.TryParseString("Status", true)
		};
	}

	/// <summary>
	/// The query has no WHERE clause, so every row of Matter is read. Row reading, parsing and
	/// cancellation through Token are left to LegacyParser.ListAsync.
	/// </summary>
	public	static IAsyncEnumerable<Matter>	ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The aliases double as the labels that PrintMembers writes.
		string selectSql =
"""
SELECT Matter.matnum AS "Matter ID", matname1 AS "Client Name", matbillcode AS "Client Reference Code", 
	matcode AS "Reference Code",matcode2 AS "Reference Code Matter 1",  matcode3 AS "Reference Code Matter 2",
	matqueuename AS "Subject", matdscr AS "Description", matcomment AS "Notes", mattype AS "Practice Area",
	CONVERT(VARCHAR(50), matdate1, 127) AS "Opened At", matstatus AS "Status"
FROM Matter
""";
		// Parser is passed as a method group and applied to each row that LegacyParser reads.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, selectSql, Token);
	}

	/// <summary>
	/// Appends ", " only when the base wrote members and returned true, so no stray separator leads
	/// the list. Labels use the query's alias names rather than property names. Returning true
	/// tells the caller that members were written.
	/// </summary>
	protected override bool	PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("Reference Code = ");
		builder.Append(ReferenceCode);
		builder.Append(", Client Reference Code = ");
		builder.Append(Client_ReferenceCode);
		builder.Append(", Reference Code Matter 1 = ");
		builder.Append(ReferenceCode_Matter1);
		builder.Append(", Reference Code Matter 2 = ");
		builder.Append(ReferenceCode_Matter2);
		builder.Append(", Client Name = ");
		builder.Append(Client_Name);
		builder.Append(", Subject = ");
		builder.Append(Subject);
		builder.Append(", Description = ");
		builder.Append(Description);
		builder.Append(", Notes = ");
		builder.Append(Notes);
		builder.Append(", Practice Area = ");
		builder.Append(this.PracticeArea);
		builder.Append(", Opened At = ");
		// DateTimeOffset.ToString() formats with the current culture, so this part of the output
		// differs between machines with different culture settings.
		builder.Append(Opened_At.ToString());
		builder.Append(", Status = ");
		builder.Append(Status);

		return true;
	}

	/// <summary>
	/// ReferenceEquals short-circuits for the same instance. The property comparisons dereference
	/// other, so they depend on base.Equals returning false when other is null. String comparison
	/// through EqualityComparer&lt;string&gt;.Default is ordinal and case-sensitive.
	/// </summary>
	public virtual bool	Equals(Matter? other)
	{
		return	ReferenceEquals(this, other) || (
				base.Equals(other)
			&&	EqualityComparer<string>.Default.Equals(ReferenceCode, other.ReferenceCode)
			&&	EqualityComparer<string>.Default.Equals(Client_ReferenceCode, other.Client_ReferenceCode)
			&&	EqualityComparer<string>.Default.Equals(ReferenceCode_Matter1, other.ReferenceCode_Matter1)
			&&	EqualityComparer<string>.Default.Equals(ReferenceCode_Matter2, other.ReferenceCode_Matter2)
			&&	EqualityComparer<string>.Default.Equals(Client_Name, other.Client_Name)
			&&	EqualityComparer<string>.Default.Equals(Subject, other.Subject)
			&&	EqualityComparer<string>.Default.Equals(Description, other.Description)
			&&	EqualityComparer<string>.Default.Equals(Notes, other.Notes)
			&&	EqualityComparer<string>.Default.Equals(PracticeArea, other.PracticeArea)
			&&	EqualityComparer<DateTimeOffset>.Default.Equals(Opened_At, other.Opened_At)
			&&	EqualityComparer<string>.Default.Equals(Status, other.Status)
			);
	}

	/// <summary>
	/// Starts from the base hash, then folds in each property Equals compares, in the same order,
	/// so equal records produce equal hashes. The int arithmetic wraps on overflow instead of
	/// throwing, and a null string contributes 0.
	/// </summary>
	public override int	GetHashCode()
	{
		int	HashCode	=	base.GetHashCode();
		// For example, a base hash of 1 and a ReferenceCode hash of 10 give 1 * -1521134295 + 10 =
		// -1521134285 before the next property is folded in.
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ReferenceCode);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Client_ReferenceCode);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ReferenceCode_Matter1);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ReferenceCode_Matter2);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Client_Name);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Subject);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Description);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Notes);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(PracticeArea);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Opened_At);
		HashCode		=	(HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Status);
		return HashCode;
	}
}

/// <summary>
/// A legacy record instance. This record was originally present in the legacy data source.
/// </summary>
/// <remarks>
/// When the legacy extractor parses the legacy database, it creates an object instance of type <see
/// cref="MatterCategoryParticipant"/> representing this class. This type's properties map in the way defined in the
/// legacy database's table. The type's <see cref="object.ToString"/> method will output all of its properties in a
/// format suited for <see cref="Mapper"/>.
/// </remarks>
internal record MatterCategoryParticipant : LegacyRecord<string>
{
	/// <summary>
	/// Copies the three properties after the base copy. Any new property must be added here too.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
	protected MatterCategoryParticipant(MatterCategoryParticipant original) : base(original)
	{
		MatterId_1 = original.MatterId_1;
		MatterId_2 = original.MatterId_2;
		Description = original.Description;
	}

	public MatterCategoryParticipant()
	{
	}

	/// <summary>
	/// Keeps instances of this exact type distinct from derived record types in equality.
	/// </summary>
	protected override System.Type EqualityContract => typeof(MatterCategoryParticipant);

	public required string MatterId_1
	{
		get;
		init;
	}

	public required string MatterId_2
	{
		get;
		init;
	}

	public required string Description
	{
		get;
		init;
	}

	/// <summary>
	/// Shows both matter ids as named expressions in the Postfix section. Description is left out
	/// of the debugger display but is still compared and printed.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.AddExpression(MatterId_1, nameof(MatterId_1))
			.Postfix.AddExpression(MatterId_2, nameof(MatterId_2));
	}

	/// <summary>
	/// Keys match the aliases in the ListAsync query. AssignID becomes the base Id, and the two
	/// matter ids come from catmematmatid and catmematmatid2.
	/// </summary>
	private static MatterCategoryParticipant Parser(DataReaderParserContext Context)
	{
		return new MatterCategoryParticipant
		{
			Id = Context.TryParseString("AssignID", true),
			MatterId_1 = Context.TryParseString("CatMemAssign_MatID1", true),
			MatterId_2 = Context.TryParseString("CatMemAssign_MatID2", true),
			Description = Context.TryParseString("CatMemAssign_Dscr", true),
		};
	}

	public static IAsyncEnumerable<MatterCategoryParticipant> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// Reads every row of CategoryMemberAssignment with no filter.
		string selectSql =
			"""
			SELECT CategoryMemberAssignment.catmematid AS "AssignID", catmematmatid AS "CatMemAssign_MatID1",
				catmematmatid2 AS "CatMemAssign_MatID2", catmematdscr AS "CatMemAssign_Dscr"
			FROM CategoryMemberAssignment
			""";

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			selectSql,
			Token
		);
	}

	/// <summary>
	/// The labels are the alias names CatMemAssign_MatID1 and CatMemAssign_MatID2, not the property
	/// names, so the printed text lines up with the query.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("CatMemAssign_MatID1 = ");
		builder.Append(MatterId_1);
		builder.Append(", CatMemAssign_MatID2 = ");
		builder.Append(MatterId_2);
		builder.Append(", Description = ");
		builder.Append(Description);

		return true;
	}

	/// <summary>
	/// Same pattern as the other records: a reference check, then base equality, then ordinal
	/// comparison of each property.
	/// </summary>
	public virtual bool Equals(MatterCategoryParticipant? other)
	{
		return ReferenceEquals(this, other) ||
		(
			base.Equals(other)
			&& EqualityComparer<string>.Default.Equals(MatterId_1, other.MatterId_1)
			&& EqualityComparer<string>.Default.Equals(MatterId_2, other.MatterId_2)
			&& EqualityComparer<string>.Default.Equals(Description, other.Description)
		);
	}

	/// <summary>
	/// Folds the three properties into the base hash in the same order Equals compares them.
	/// </summary>
	public override int GetHashCode()
	{
		int HashCode = base.GetHashCode();
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(MatterId_1);
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(MatterId_2);
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Description);
		return HashCode;
	}
}

/// <summary>
/// A legacy record instance. This record was originally present in the legacy data source.
/// </summary>
/// <remarks>
/// When the legacy extractor parses the legacy database, it creates an object instance of type <see
/// cref="MatterOriginatingUser"/> representing this class. This type's properties map in the way defined in the legacy
/// database's table. The type's <see cref="object.ToString"/> method will output all of its properties in a format
/// suited for <see cref="Mapper"/>.
/// </remarks>
internal record MatterOriginatingUser : LegacyRecord<string>
{
	/// <summary>
	/// Copies the four properties after the base copy.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
	protected MatterOriginatingUser(MatterOriginatingUser original) : base(original)
	{
		MatterId = original.MatterId;
		UserId = original.UserId;
		Role = original.Role;
		Percent = original.Percent;
	}

	public MatterOriginatingUser()
	{
	}

	protected override System.Type EqualityContract => typeof(MatterOriginatingUser);

	public required string MatterId
	{
		get;
		init;
	}

	public required string UserId
	{
		get;
		init;
	}

	public required string Role
	{
		get;
		init;
	}

	/// <summary>
	/// Read with TryParseDecimal from matoriginatingpct. Unlike Is_Bill_Rate, it is not passed
	/// through ZeroIsNull.
	/// </summary>
	public required decimal Percent
	{
		get;
		init;
	}

	/// <summary>
	/// Role goes into the Type section, the two ids into Data as named expressions, and Percent
	/// into Postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Role)
			.Data.AddExpression(MatterId, nameof(MatterId))
			.Data.AddExpression(UserId, nameof(UserId))
			.Postfix.Add(Percent);
	}

	/// <summary>
	/// Id comes from the "MatOrigID" alias, while MatterId comes from "MatterID". Keep the two
	/// distinct when editing the query.
	/// </summary>
	private static MatterOriginatingUser Parser(DataReaderParserContext Context)
	{
		return new MatterOriginatingUser
		{
			Id = Context.TryParseString("MatOrigID", true),
			MatterId = Context.TryParseString("MatterID",true),
			UserId = Context.TryParseString("UserID",true),
			Role = Context.TryParseString("Role",true),
			Percent = Context.TryParseDecimal("Percent")
		};
	}

	public static IAsyncEnumerable<MatterOriginatingUser> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// Selects five columns of MatOriginatingUser, renamed to the keys that Parser reads.
		string selectSql =
			"""
			SELECT matoriginatingUser.matorigmatid AS "MatterID", matoriginatingid AS "MatOrigID", 
				matoriginatinguserid AS "UserID", matoriginatingrole AS "Role", matoriginatingpct AS "Percent"
			FROM MatOriginatingUser
			""";

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			selectSql,
			Token
		);
	}

	/// <summary>
	/// Labels follow the query aliases, such as MatterID and UserID.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("MatterID = ");
		builder.Append(MatterId);
		builder.Append(", UserID = ");
		builder.Append(UserId);
		builder.Append(", Role = ");
		builder.Append(Role);
		builder.Append(", Percent = ");
		// decimal.ToString() uses the current culture, so the decimal separator depends on the
		// machine.
		builder.Append(Percent.ToString());

		return true;
	}

	/// <summary>
	/// A decimal comparison treats values with different scales but the same number, such as 1.0
	/// and 1.00, as equal.
	/// </summary>
	public virtual bool Equals(MatterOriginatingUser? other)
	{
		return ReferenceEquals(this, other) ||
		(
			base.Equals(other)
			&& EqualityComparer<string>.Default.Equals(MatterId, other.MatterId)
			&& EqualityComparer<string>.Default.Equals(UserId, other.UserId)
			&& EqualityComparer<string>.Default.Equals(Role, other.Role)
			&& EqualityComparer<decimal>.Default.Equals(Percent, other.Percent)
		);
	}

	/// <summary>
	/// Percent is folded in last, matching the order in Equals.
	/// </summary>
	public override int GetHashCode()
	{
		int HashCode = base.GetHashCode();
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(MatterId);
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(UserId);
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Role);
		HashCode = (HashCode * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(Percent);
		return HashCode;
	}
}

/// <summary>
/// A legacy record instance. This record was originally present in the legacy data source.
/// </summary>
/// <remarks>
/// When the legacy extractor parses the legacy database, it creates an object instance of type <see
/// cref="MatterParticipatingContact"/> representing this class. This type's properties map in the way defined in the
/// legacy database's table. The type's <see cref="object.ToString"/> method will output all of its properties in a
/// format suited for <see cref="Mapper"/>.
/// </remarks>
internal record MatterParticipatingContact : LegacyRecord<string>
{
	/// <summary>
	/// Copies all eight properties after the base copy, including the nullable rate.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
	protected MatterParticipatingContact(MatterParticipatingContact original) : base(original)
	{
		ContactId = original.ContactId;
		MatterId = original.MatterId;
		Role = original.Role;
		Notes = original.Notes;
		Is_Main = original.Is_Main;
		Is_Client = original.Is_Client;
		Is_Bill = original.Is_Bill;
		Is_Bill_Rate = original.Is_Bill_Rate;
	}

	public MatterParticipatingContact()
	{
	}

	protected override System.Type EqualityContract => typeof(MatterParticipatingContact);

	public required string ContactId
	{
		get;
		init;
	}

	public required string MatterId
	{
		get;
		init;
	}

	public required string Role
	{
		get;
		init;
	}

	public required string Notes
	{
		get;
		init;
	}

	/// <summary>
	/// Is_Main is read from matpartcontclientyn, Is_Client from matpartcontinvocyn and Is_Bill from
	/// matpartcontbillableyn, through the aliases in the query. The property names do not mirror
	/// the column names, so check the SQL before relying on either.
	/// </summary>
	public required bool Is_Main
	{
		get;
		init;
	}

	public required bool Is_Client
	{
		get;
		init;
	}

	public required bool Is_Bill
	{
		get;
		init;
	}

	/// <summary>
	/// Nullable because Parser runs the parsed decimal through ZeroIsNull before assigning it.
	/// Equality and hashing use EqualityComparer&lt;decimal?&gt;, so two null rates compare equal.
	/// </summary>
	public required decimal? Is_Bill_Rate
	{
		get;
		init;
	}

	/// <summary>
	/// Only Role is added, to the Type section. The ids and flags appear only in ToString.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Role);
	}

	/// <summary>
	/// Keys are the aliases from the ListAsync query. "Matter" fills MatterId and "Person" fills
	/// ContactId. The three flags go through TryParseBoolYN.
	/// </summary>
	private static MatterParticipatingContact Parser(DataReaderParserContext Context)
	{
		return new MatterParticipatingContact
		{
			Id = Context.TryParseString("MatPartContID", true),
			MatterId = Context.TryParseString("Matter", true),
			ContactId = Context.TryParseString("Person", true),
			Role = Context.TryParseString("Role", true),
			Notes = Context.TryParseString("Notes", true),
			Is_Main = Context.TryParseBoolYN("Is_Main"),
			Is_Client = Context.TryParseBoolYN("Is_Client"),
			Is_Bill = Context.TryParseBoolYN("Is_Bill"),
			Is_Bill_Rate = Context.TryParseDecimal("Is_Bill_Rate").ZeroIsNull()
		};
	}

	public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// Reads every row of MatterParticipatingContact, renaming each column to the key that
		// Parser expects.
		string selectSql =
			"""
			SELECT matpartcontid AS "MatPartContID", matpartcontmatid AS "Matter", 
				matpartcontcontid AS "Person", matpartcontrole AS "Role", matpartcontdscr AS "Notes", 
				matpartcontclientyn AS "Is_Main", matpartcontinvocyn AS "Is_Client", 
				matpartcontbillableyn AS "Is_Bill",matpartcontrate AS "Is_Bill_Rate" 
			FROM MatterParticipatingContact
			""";

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			selectSql,
			Token
		);
	}

	/// <summary>
	/// Labels follow the aliases, so ContactId prints as Person and MatterId as Matter.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("Person = ");
		builder.Append(ContactId);
		builder.Append(", Matter = ");
		builder.Append(MatterId);
		builder.Append(", Role = ");
		builder.Append(Role);
		builder.Append(", Notes = ");
		builder.Append(Notes);
		builder.Append(", Is_Main = ");
		builder.Append(Is_Main.ToString());
		builder.Append(", Is_Client = ");
		builder.Append(Is_Client.ToString());
		builder.Append(", Is_Bill = ");
		builder.Append(Is_Bill.ToString());
		builder.Append(", Is_Bill_Rate = ");
		// A null Is_Bill_Rate prints as an empty string, because Nullable<T>.ToString() returns ""
		// when there is no value.
		builder.Append(Is_Bill_Rate.ToString());

		return true;
	}

	/// <summary>
	/// Compares all eight properties after base equality. The bool and nullable decimal comparisons
	/// use their default comparers.
	/// </summary>
	public virtual bool Equals(MatterParticipatingContact? other)
	{
		return ReferenceEquals(this, other) ||
		(
			base.Equals(other)
			&& EqualityComparer<string>.Default.Equals(ContactId, other.ContactId)
			&& EqualityComparer<string>.Default.Equals(MatterId, other.MatterId)
			&& EqualityComparer<string>.Default.Equals(Role, other.Role)
			&& EqualityComparer<string>.Default.Equals(Notes, other.Notes)
			&& EqualityComparer<bool>.Default.Equals(Is_Main, other.Is_Main)
			&& EqualityComparer<bool>.Default.Equals(Is_Client, other.Is_Client)
			&& EqualityComparer<bool>.Default.Equals(Is_Bill, other.Is_Bill)
			&& EqualityComparer<decimal?>.Default.Equals(Is_Bill_Rate, other.Is_Bill_Rate)
		);
	}

	/// <summary>
	/// Folds each property into the base hash in the order Equals compares them. If a property is
	/// added to or dropped from Equals, the same change must be made here.
	/// </summary>
	public override int GetHashCode()
	{
		int HashCode = base.GetHashCode();
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ContactId);
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(MatterId);
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Role);
		HashCode = (HashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Notes);
		HashCode = (HashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Is_Main);
		HashCode = (HashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Is_Client);
		HashCode = (HashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Is_Bill);
		HashCode = (HashCode * -1521134295) + EqualityComparer<decimal?>.Default.GetHashCode(Is_Bill_Rate);
		return HashCode;
	}
}
