/*
 * Reads each row of the Employee_Matter link table into an EmployeeMatter record that pairs a
 * matter id with an employee id and an optional association type. ListAsync passes its SELECT and
 * Parser to LegacyParser.ListAsync. The text and equality members extend the AuditRecord<long>
 * base with MatterId, EmployeeId and AssociationTypeId, in that order.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Preservation;

using StringBuilder = System.Text.StringBuilder;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

#pragma warning disable CA2252 // This API requires opting into preview features

internal record EmployeeMatter() : AuditRecord<long>
{
	public required long MatterId { get; init; }
	public required long EmployeeId { get; init; }
	public required long? AssociationTypeId { get; init; }

	/// <summary>
	/// Shows only what the base display builder produces and adds no link-specific status.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Id, MatterId and AssociationType are looked up through EmployeeMatterColumns, while
	/// EmployeeId, UniqueId and the four audit fields are looked up through EmployeeColumns names.
	/// AssociationTypeId goes through DefaultIsNull(0) to fill its nullable property.
	/// </summary>
	private static EmployeeMatter Parser(DataReaderParserContext Context)
	{
		return new EmployeeMatter
		{
			Id          = Context.TryParseLong(EmployeeMatterColumns.Id),
			MatterId    = Context.TryParseLong(EmployeeMatterColumns.MatterId),
			EmployeeId  = Context.TryParseLong(EmployeeColumns.Id),
			AssociationTypeId  = Context.TryParseLong(EmployeeMatterColumns.AssociationType).DefaultIsNull(0),
			UniqueId    = Context.UniqueId(EmployeeColumns.UniqueId),
			Created_At  = Context.CreatedOn(EmployeeColumns.CreatedAt),
			Updated_At  = Context.LastUpdatedOn(EmployeeColumns.UpdatedAt),
			Created_By_UserName  = Context.CreatedBy(EmployeeColumns.CreatedBy),
			Updated_By_UserName  = Context.LastUpdatedBy(EmployeeColumns.LastUpdatedBy)
		};
	}

	public static IAsyncEnumerable<EmployeeMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Every link row is selected with no filter or ordering, so records arrive in whatever
		// order the database returns.
		string sql = /*strl:*/"""
			SELECT
			  EMPLM.EMMT_Code           AS EmployeeMatterId,
			  EMPLM.EMMT_Emem_Code      AS EmployeeId,
			  EMPLM.EMMT_Matt_Code      AS MatterId,
			  EMPLM.EMMT_Type_Code      AS AssociationType,
			  EMPLM.EMMT_UId            AS UniqueId,
			  EMPLM.EMMT_Create_Dt      AS CreatedAt,
			  EMPLM.EMMT_Update_Dt      AS UpdatedAt,
			  EMPLM.EMMT_Create_Name    AS CreatedBy,
			  EMPLM.EMMT_Update_Name    AS LastUpdatedBy
			  FROM Employee_Matter    AS EMPLM
			;
			"""/*:strl*/;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	public override string ToString()
	{
		var sb = new StringBuilder();
		sb.Append(/*strl:*/"EmployeeMatter"/*:strl*/);
		sb.Append(/*strl:*/" { "/*:strl*/);
		// PrintMembers always returns true here, so the output always has a space before the
		// closing brace.
		if (PrintMembers(sb)) {
			sb.Append(/*strl:*/' '/*:strl*/);
		}
		sb.Append('}');
		return sb.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)){
			builder.Append(/*strl:*/", "/*:strl*/);
		}

		builder.Append(/*strl:*/"MatterId = "/*:strl*/);
		builder.Append(MatterId.ToString());
		builder.Append(/*strl:*/", "/*:strl*/);
		builder.Append(/*strl:*/"EmployeeId = "/*:strl*/);
		builder.Append(EmployeeId.ToString());
		builder.Append(/*strl:*/", "/*:strl*/);
		builder.Append(/*strl:*/"AssociationTypeId = "/*:strl*/);
		// A null AssociationTypeId appends empty text, leaving "AssociationTypeId = " with no
		// value.
		builder.Append(AssociationTypeId.ToString());
		return true;
	}
	//Equality Members
	public override int GetHashCode()
	{
		// Folds the base hash with the three properties in the same order Equals checks them. Keep
		// the two in step whenever a property is added or removed.
		return (((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(MatterId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(EmployeeId)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(AssociationTypeId));
	}
	public virtual bool Equals(EmployeeMatter? other)
	{
		// other is read only after base.Equals(other) succeeds, and the final true does not change
		// the result.
		return ReferenceEquals(this, other) ||
		       (base.Equals(other) &&
		        EqualityComparer<long>.Default.Equals(MatterId, other.MatterId) &&
		        EqualityComparer<long>.Default.Equals(EmployeeId, other.EmployeeId) &&
		        EqualityComparer<long?>.Default.Equals(AssociationTypeId, other.AssociationTypeId) &&
		        true);
	}
}
