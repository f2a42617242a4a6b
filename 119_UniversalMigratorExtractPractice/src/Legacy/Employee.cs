/*
 * Reads every row of the Employee table into immutable Employee audit records and gives them a
 * record-style text form and value equality. ListAsync pairs a fixed SELECT with the private
 * Parser and hands both to LegacyParser.ListAsync, which yields one record per row as an async
 * sequence. ToString, PrintMembers, GetHashCode and Equals each call the AuditRecord<long> base
 * first and then cover the same eight properties in the same order.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Preservation;

using StringBuilder = System.Text.StringBuilder;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

#pragma warning disable CA2252 // This API requires opting into preview features

internal record Employee() : AuditRecord<long>
{
	public required long EntityId { get; init; }
	public required bool IsDeleted { get; init; }
	public required bool IsActive { get; init; }
	public required string? Title { get; init; }
	public required string? EmployeeNumber { get; init; }
	public required string? ExternalId { get; init; }
	public required string? DepartmentName { get; init; }
	public required long? RateSetId { get; init; }

	/// <summary>
	/// Adds an enabled status driven by IsActive to whatever the base display shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Status.IsEnabled(IsActive);
	}

	/// <summary>
	/// Converts the current reader row into an Employee. IsActive is the negation of the resigned
	/// flag, so a row with HasResigned true gives IsActive false. RateSetId goes through
	/// DefaultIsNull(0) to fill the nullable property.
	/// </summary>
	private static Employee Parser(DataReaderParserContext Context)
	{
		return new Employee
		{
			Id          = Context.TryParseLong(EmployeeColumns.Id),
			EntityId    = Context.TryParseLong(EmployeeColumns.EntityId),
			IsDeleted   = Context.IsDeleted(EmployeeColumns.Deleted),
			IsActive    = !Context.TryParseBool(EmployeeColumns.HasResigned),
			Title       = Context.TryParseString(EmployeeColumns.Title),
			EmployeeNumber = Context.TryParseString(EmployeeColumns.EmployeeNumber),
			DepartmentName = Context.TryParseString(EmployeeColumns.DepartmentName),
			ExternalId = Context.ExternalId(EmployeeColumns.ExternalId),
			RateSetId = Context.TryParseLong(EmployeeColumns.EmployeeRateSetID).DefaultIsNull(0),
			UniqueId    = Context.UniqueId(EmployeeColumns.UniqueId),
			Created_At  = Context.CreatedOn(EmployeeColumns.CreatedAt),
			Updated_At  = Context.LastUpdatedOn(EmployeeColumns.UpdatedAt),
			Created_By_UserName  = Context.CreatedBy(EmployeeColumns.CreatedBy),
			Updated_By_UserName  = Context.LastUpdatedBy(EmployeeColumns.LastUpdatedBy)
		};
	}

	/// <summary>
	/// The query has no filter, so soft-deleted rows are returned too and are only marked through
	/// IsDeleted. The token is passed straight through to LegacyParser.
	/// </summary>
	public static IAsyncEnumerable<Employee> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string sql = /*strl:*/"""
			SELECT
			  EMPL.EMEM_Code            AS EmployeeId,
			  EMPL.EMEM_EMAS_Code       AS EntityId,
			  EMPL.EMEM_Del_Flag        AS Deleted,
			  EMPL.EMEM_UId             AS UniqueId,
			  EMPL.EMEM_OthName         AS Title,
			  EMPL.EMEM_Employ_Num      AS EmployeeNumber,
			  EMPL.EMEM_Dep_Name        AS DepartmentName,
			  EMPL.EMEM_Ext_ID          AS ExternalId,
			  EMPL.EMEM_Resigned        AS HasResigned,
			  EMPL.EMEM_EMRS_Code       AS EmployeeRateSetID,
			  EMPL.EMEM_Create_Dt       AS CreatedAt,
			  EMPL.EMEM_Update_Dt       AS UpdatedAt,
			  EMPL.EMEM_Create_Name     AS CreatedBy,
			  EMPL.EMEM_Update_Name     AS LastUpdatedBy
			  FROM Employee EMPL
			;
			"""/*:strl*/;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	public override string ToString()
	{
		var sb = new StringBuilder();
		sb.Append(/*strl:*/"Employee"/*:strl*/);
		sb.Append(/*strl:*/" { "/*:strl*/);
		// Builds the same shape as a compiler-generated record string. PrintMembers here always
		// returns true, so the result is always "Employee { ... }" with one space before the
		// closing brace.
		if (PrintMembers(sb)) {
			sb.Append(/*strl:*/' '/*:strl*/);
		}
		sb.Append('}');
		return sb.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Base members come first, and the separating comma is added only when the base reports
		// that it printed something.
		if (base.PrintMembers(builder)){
			builder.Append(/*strl:*/", "/*:strl*/);
		}

		builder.Append(/*strl:*/"EntityId = "/*:strl*/);
		builder.Append(EntityId.ToString());
		builder.Append(/*strl:*/", "/*:strl*/);
		builder.Append(/*strl:*/"IsDeleted = "/*:strl*/);
		builder.Append(IsDeleted.ToString());
		builder.Append(/*strl:*/", "/*:strl*/);
		builder.Append(/*strl:*/"IsActive = "/*:strl*/);
		builder.Append(IsActive.ToString());
		builder.Append(/*strl:*/", "/*:strl*/);
		builder.Append(/*strl:*/"Title = "/*:strl*/);
		builder.Append(Title);
		builder.Append(/*strl:*/", "/*:strl*/);
		builder.Append(/*strl:*/"EmployeeNumber = "/*:strl*/);
		builder.Append(EmployeeNumber);
		builder.Append(/*strl:*/", "/*:strl*/);
		builder.Append(/*strl:*/"ExternalId = "/*:strl*/);
		builder.Append(ExternalId);
		builder.Append(/*strl:*/", "/*:strl*/);
		builder.Append(/*strl:*/"DepartmentName = "/*:strl*/);
		builder.Append(DepartmentName);
		builder.Append(/*strl:*/", "/*:strl*/);
		builder.Append(/*strl:*/"RateSetId = "/*:strl*/);
		// A null RateSetId prints as nothing, and the null strings above append nothing, so a
		// missing title shows as "Title = , ".
		builder.Append(RateSetId.ToString());
		return true;
	}

	//Equality Members
	public override int GetHashCode()
	{
		// Mixes the base hash with each property in the order Equals compares them, multiplying by
		// the same constant at every step, and a null string contributes 0. A property added to
		// the record must be added here and in Equals, or equal records could hash differently.
		return (((((((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(EntityId)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsDeleted)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsActive)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(EmployeeNumber)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ExternalId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DepartmentName)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(RateSetId);
	}
	public virtual bool Equals(Employee? other)
	{
		// The same-instance check short-circuits first. other is dereferenced only after
		// base.Equals(other) succeeds, and the trailing true has no effect on the result.
		return ReferenceEquals(this, other) ||
		       (base.Equals(other) &&
		        EqualityComparer<long>.Default.Equals(EntityId, other.EntityId) &&
		        EqualityComparer<bool>.Default.Equals(IsDeleted, other.IsDeleted) &&
		        EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive) &&
		        EqualityComparer<string>.Default.Equals(Title, other.Title) &&
		        EqualityComparer<string>.Default.Equals(EmployeeNumber, other.EmployeeNumber) &&
		        EqualityComparer<string>.Default.Equals(ExternalId, other.ExternalId) &&
		        EqualityComparer<string>.Default.Equals(DepartmentName, other.DepartmentName) &&
		        EqualityComparer<long?>.Default.Equals(RateSetId, other.RateSetId) &&
		        true);
	}
}
