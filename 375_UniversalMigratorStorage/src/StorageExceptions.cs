/*
 * Builds exceptions for values that fail checks, naming the offending column by resolving lambda
 * expressions to column names through the MigrationDbContext given to the constructor. The Assert
 * methods throw the exception built by the matching InvalidValue or InvalidEnum method; the other
 * methods only return it for the caller to throw.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Storage;

public class StorageExceptions(MigrationDbContext Context) : DisplayClass
{
	protected MigrationDbContext Context { get; } = Context;

	/// <summary>
	/// Describes a value that found no matching destination frame: Detail holds a SQL query a
	/// maintainer can run, and Ref names the path as
	/// ValueColumn-&gt;DestTable[DestIdColumn].DestResultIdColumn. For Id 42 the query ends WHERE
	/// &lt;id column&gt; = '42' AND &lt;result id column&gt; != ''.
	/// </summary>
	public Exception MissingReference<TSourcePacket, TDestPacket>(String Id, Expression<Func<Frame<TSourcePacket>, String>> ValueExpression)
		where TSourcePacket : Packet, new()
		where TDestPacket : Packet, new()
	{
		MigrationDbContextTables.GetTableNameForPacket<TSourcePacket>();
		var ValueColumn = Context.GetColumnName(ValueExpression);
		var DestTable = MigrationDbContextTables.GetTableNameForPacket<TDestPacket>();
		var DestIdColumn = Context.GetColumnName<Frame<TDestPacket>>(x => x.Id);
		var DestResultIdColumn = Context.GetColumnName<Frame<TDestPacket>>(x => x.Result.Id);

		var Detail = new[]
		{
			"-- This record has a value of '" + Id + "' in " + ValueColumn,
			"-- This means the following query should have returned one result but it returned no results: ",
			"SELECT * FROM " + DestTable + " WHERE " + DestIdColumn + " = '" + Id + "' AND " + DestResultIdColumn + " != '' ",
		}.JoinLine();
		
		var Ref = new[] { "MissingReferenceException", "(" + ValueColumn + "->" + DestTable + "[" + DestIdColumn + "]." + DestResultIdColumn + ")" }.Join("");
		return new MissingReferenceException(Detail, Ref, Id);
	}

	public void AssertIfBlank<TInput>(TInput Input, String Value, Expression<Func<TInput, String>> ValueExpression)
	{
		if (Value.IsBlank()) throw InvalidValue(Input, Value, ValueExpression);
	}
	
	/// <summary>
	/// Throws unconditionally; the value is only reported, never tested.
	/// </summary>
	public void AssertInvalidValue<TInput, TValue>(TInput Input, TValue Value, Expression<Func<TInput, TValue>> ValueExpression)
	{
		throw InvalidValue(Input, Value, ValueExpression);
	}

	/// <summary>
	/// Throws when Value is among InvalidValues, compared with the default equality for TValue.
	/// </summary>
	public void AssertInvalidValue<TInput, TValue>(TInput Input, TValue Value, Expression<Func<TInput, TValue>> ValueExpression, IEnumerable<TValue> InvalidValues)
	{
		if (InvalidValues.Contains(Value)) throw InvalidValue(Input, Value, ValueExpression);
	}

	/// <summary>
	/// The inverse rule: throws when Value is not in ValidValues, and that list is passed on for
	/// the message.
	/// </summary>
	public void AssertInvalidEnum<TInput, TValue>(TInput Input, TValue Value, Expression<Func<TInput, TValue>> ValueExpression, IEnumerable<TValue> ValidValues)
	{
		if (!ValidValues.Contains(Value)) throw InvalidEnum(Input, Value, ValueExpression, ValidValues);
	}

	public Exception InvalidValue<TInput, TValue>(TInput Input, TValue Value, Expression<Func<TInput, TValue>> ValueExpression)
	{
		// Input is not used in the message; only the value and the column resolved from
		// ValueExpression reach FrameExceptions.
		Input.Ignore();
		var ValueColumn = Context.GetColumnName(ValueExpression);
		return FrameExceptions.InvalidValue(Value, ValueColumn);
	}

	public Exception InvalidEnum<TInput, TValue>(TInput Input, TValue Value, Expression<Func<TInput, TValue>> ValueExpression, IEnumerable<TValue> ValidValues)
	{
		Input.Ignore();
		return InvalidEnumForType<TInput, TValue>(Value, ValueExpression, ValidValues);
	}

	public Exception InvalidEnumForType<TInput, TValue>(TValue Value, Expression<Func<TInput, TValue>> ValueExpression, IEnumerable<TValue> ValidValues)
	{
		var ValueColumn = Context.GetColumnName(ValueExpression);
		return FrameExceptions.InvalidEnum(Value, ValidValues, ValueColumn);
	}
}
