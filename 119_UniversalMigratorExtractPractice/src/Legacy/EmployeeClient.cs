/*
 * Reads each row of the Employee_Client link table into an EmployeeClient record that pairs a
 * client id with an employee id and an optional association type. ListAsync passes its SELECT and
 * Parser to LegacyParser.ListAsync. The text and equality members extend the AuditRecord<long>
 * base with ClientId, EmployeeId and AssociationTypeId, in that order.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Preservation;

using StringBuilder = System.Text.StringBuilder;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

#pragma warning disable CA2252 // This API requires opting into preview features

internal record EmployeeClient() : AuditRecord<long>
{
	public required long ClientId { get; init; }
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
	/// Id, ClientId and AssociationType are looked up through EmployeeClientColumns, while
	/// EmployeeId, UniqueId and the four audit fields are looked up through EmployeeColumns names.
	/// AssociationTypeId goes through DefaultIsNull(0) to fill its nullable property.
	/// </summary>
	private static EmployeeClient Parser(DataReaderParserContext Context)
	{
		return new EmployeeClient
		{
			Id          = Context.TryParseLong(EmployeeClientColumns.Id),
			ClientId    = Context.TryParseLong(EmployeeClientColumns.ClientId),
			EmployeeId  = Context.TryParseLong(EmployeeColumns.Id),
			AssociationTypeId  = Context.TryParseLong(EmployeeClientColumns.AssociationType).DefaultIsNull(0),
			UniqueId    = Context.UniqueId(EmployeeColumns.UniqueId),
			Created_At  = Context.CreatedOn(EmployeeColumns.CreatedAt),
			Updated_At  = Context.LastUpdatedOn(EmployeeColumns.UpdatedAt),
			Created_By_UserName  = Context.CreatedBy(EmployeeColumns.CreatedBy),
			Updated_By_UserName  = Context.LastUpdatedBy(EmployeeColumns.LastUpdatedBy)
		};
	}

	public static IAsyncEnumerable<EmployeeClient> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Every link row is selected with no filter or ordering, so records arrive in whatever
		// order the database returns.
		string sql = /*strl:*/"""
			SELECT
			  EMPLC.EMCL_Code           AS EmployeeClientId,
			  EMPLC.EMCL_Emem_Code      AS EmployeeId,
			  EMPLC.EMCL_Clnt_Code      AS ClientId,
			  EMPLC.EMCL_Type_Code      AS AssociationType,
			  EMPLC.EMCL_UId            AS UniqueId,
			  EMPLC.EMCL_Create_Dt      AS CreatedAt,
			  EMPLC.EMCL_Update_Dt      AS UpdatedAt,
			  EMPLC.EMCL_Create_Name    AS CreatedBy,
			  EMPLC.EMCL_Update_Name    AS LastUpdatedBy
			  FROM Employee_Client    AS EMPLC
			;
			"""/*:strl*/;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	public override string ToString()
	{
		var sb = new StringBuilder();
		sb.Append(/*strl:*/"EmployeeClient"/*:strl*/);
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

		builder.Append(/*strl:*/"ClientId = "/*:strl*/);
		builder.Append(ClientId.ToString());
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
		return (((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ClientId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(EmployeeId)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(AssociationTypeId));
	}
	public virtual bool Equals(EmployeeClient? other)
	{
		// other is read only after base.Equals(other) succeeds, and the final true does not change
		// the result.
		return ReferenceEquals(this, other) ||
		       (base.Equals(other) &&
		        EqualityComparer<long>.Default.Equals(ClientId, other.ClientId) &&
		        EqualityComparer<long>.Default.Equals(EmployeeId, other.EmployeeId) &&
		        EqualityComparer<long?>.Default.Equals(AssociationTypeId, other.AssociationTypeId) &&
		        true);
	}
}
