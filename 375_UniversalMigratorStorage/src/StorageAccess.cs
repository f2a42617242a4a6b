using System.Linq.Expressions;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Storage;

/// <summary>
/// Provides a service to interact with the database
/// </summary>
public class StorageAccess : DisplayClass
{
	/// <summary>
	/// Gets the storage
	/// </summary>
	protected MigrationDbContext Context { get; }

	/// <summary>
	/// The blank id that an agent starts from before a lookup gives it the real one
	/// </summary>
	public static string N => string.Empty;

	/// <summary>
	/// Initializes a new instance of the <see cref="StorageAccess"/> class
	/// </summary>
	/// <param name="Context">The storage</param>
	public StorageAccess(MigrationDbContext Context)
	{
		// Every check below resolves column names through this context, so each error names the
		// mapped database column rather than the C# property.
		this.Context = Context;
	}

	#region Missing

	/// <summary>
	/// Creates a missing result exception
	/// </summary>
	/// <typeparam name="TSourcePacket">The type of packet to get the result id from</typeparam>
	/// <typeparam name="TDestPacket">The type of packet to check the frame result for</typeparam>
	/// <param name="SourceTable_Reference_Value">The value of the reference to the result</param>
	/// <param name="ValueExpression">The expression to get the value</param>
	/// <returns>Missing result exception</returns>
	public Exception MissingResult<TSourcePacket, TDestPacket>
	(
		string SourceTable_Reference_Value,
		Expression<Func<Frame<TSourcePacket>, string>> ValueExpression
	)

		where TSourcePacket : Packet, new()
		where TDestPacket : Packet, new()
	{
		var SourceTable = MigrationDbContextTables.GetTableNameForPacket<TSourcePacket>();
		var SourceTable_Reference_ColumnName = Context.GetColumnName(ValueExpression);

		var DestTable = MigrationDbContextTables.GetTableNameForPacket<TDestPacket>();
		var DestTable_Id_ColumnName = Context.GetColumnName<Frame<TDestPacket>>((Z) => Z.Id);
		var DestTable_Result_Id_ColumnName = Context.GetColumnName<Frame<TDestPacket>>((Z) => Z.Result!.Id);
		var DestTable_Final_Status_ColumnName = Context.GetColumnName<Frame<TDestPacket>>((Z) => (object?)Z.Final.Status);
		var DestTable_Final_Status_Allowed = PacketStatuses.Available;

		return new MissingReferenceExceptionBuilder()
		{
			SourceTable = SourceTable,
			SourceTable_Reference_ColumnName = SourceTable_Reference_ColumnName,
			SourceTable_Reference_Value = SourceTable_Reference_Value,

			DestTable = DestTable,
			DestTable_Id_ColumnName = DestTable_Id_ColumnName,
			DestTable_Result_Id_ColumnName = DestTable_Result_Id_ColumnName,
			DestTable_Final_Status_ColumnName = DestTable_Final_Status_ColumnName,
			DestTable_Final_Status_Allowed = DestTable_Final_Status_Allowed,
		}.GetException();
	}

	#endregion

	#region Checks

	/// <summary>
	/// Checks if a value is blank
	/// </summary>
	/// <typeparam name="TInput">The input type</typeparam>
	/// <param name="Input">The input</param>
	/// <param name="ValueFunc">The value getter</param>
	/// <param name="ValueExpression">The value expression</param>
	/// <exception cref="FrameException">The value is blank</exception>
	/// <seealso cref="StringExtensions_NullAndEmpty.IsBlank(string?)"/>
	public void AssertIfBlank<TInput>
	(
		TInput Input,
		Func<TInput, string> ValueFunc,
		Expression<Func<TInput, string>> ValueExpression
	)
	{
		// The getter runs once and its result is both checked and reported, so a getter with side
		// effects or changing results is only read a single time.
		var Value = ValueFunc.Invoke(Input);
		// IsBlank is called as an extension on the string, so a null value counts as blank rather
		// than throwing here.
		if (Value.IsBlank())
		{
			// The input itself is not used in the exception; only the value and the column name
			// resolved from the expression reach the message.
			throw InvalidValue(Input, Value, ValueExpression);
		}
	}

	/// <summary>
	/// Checks if a value is blank
	/// </summary>
	/// <typeparam name="TInput">The input type</typeparam>
	/// <param name="Input">The input</param>
	/// <param name="Value">The value</param>
	/// <param name="ValueExpression">The value expression</param>
	/// <exception cref="FrameException">The value is blank</exception>
	/// <seealso cref="StringExtensions_NullAndEmpty.IsBlank(string?)"/>
	public void AssertIfBlank<TInput>
	(
		TInput Input,
		string? Value,
		Expression<Func<TInput, string>> ValueExpression
	)
	{
		// This overload takes an already computed value, which may be null, for callers that have
		// read the field themselves.
		if (Value.IsBlank())
		{
			// The expression is still needed to name the column in the error, even though the
			// value was passed in.
			throw InvalidValue(Input, Value, ValueExpression);
		}
	}

	/// <summary>
	/// Asserts that a value is invalid
	/// </summary>
	/// <typeparam name="TInput">The input type</typeparam>
	/// <typeparam name="TValue">The value type</typeparam>
	/// <param name="Input">The input</param>
	/// <param name="ValueFunc">The value getter</param>
	/// <param name="ValueExpression">The value expression</param>
	/// <exception cref="FrameException"></exception>
	public void AssertInvalidValue<TInput, TValue>
	(
		TInput Input,
		Func<TInput, TValue> ValueFunc,
		Expression<Func<TInput, TValue>> ValueExpression
	)
	{
		// The getter runs only to capture the value for the message; this method always throws and
		// never returns normally.
		var Value = ValueFunc.Invoke(Input);
		// Callers reach this only after deciding the value is bad, so no check happens here.
		throw InvalidValue(Input, Value, ValueExpression);
	}

	/// <summary>
	/// Asserts that a value is invalid
	/// </summary>
	/// <typeparam name="TInput">The input type</typeparam>
	/// <typeparam name="TValue">The value type</typeparam>
	/// <param name="Input">The input</param>
	/// <param name="Value">The value</param>
	/// <param name="ValueExpression">The value expression</param>
	/// <exception cref="FrameException"></exception>
	public void AssertInvalidValue<TInput, TValue>
	(
		TInput Input,
		TValue Value,
		Expression<Func<TInput, TValue>> ValueExpression
	)
	{
		// This overload always throws; the value is reported exactly as passed.
		throw InvalidValue(Input, Value, ValueExpression);
	}

	/// <summary>
	/// Asserts that a value is invalid
	/// </summary>
	/// <typeparam name="TInput">The input type</typeparam>
	/// <typeparam name="TValue">The value type</typeparam>
	/// <param name="Input">The input</param>
	/// <param name="ValueFunc">The value getter</param>
	/// <param name="ValueExpression">The value expression</param>
	/// <param name="ValidValues">The valid values</param>
	/// <exception cref="FrameException"></exception>
	public void AssertIfInvalid<TInput, TValue>
	(
		TInput Input,
		Func<TInput, TValue> ValueFunc,
		Expression<Func<TInput, TValue>> ValueExpression,
		IEnumerable<TValue> ValidValues
	)
	{
		// The getter runs once, so the value tested against the allowed set is the same value the
		// error reports.
		var Value = ValueFunc.Invoke(Input);
		// Contains uses default equality for TValue; an empty allowed set rejects every value,
		// including null.
		if (!ValidValues.Contains(Value))
		{
			// The allowed values are passed on so the error can list what would have been
			// accepted.
			throw InvalidEnum(Input, Value, ValueExpression, ValidValues);
		}
	}

	/// <summary>
	/// Asserts that a value is invalid
	/// </summary>
	/// <typeparam name="TInput">The input type</typeparam>
	/// <typeparam name="TValue">The value type</typeparam>
	/// <param name="Input">The input</param>
	/// <param name="Value">The value</param>
	/// <param name="ValueExpression">The value expression</param>
	/// <param name="ValidValues">The valid values</param>
	/// <exception cref="FrameException"></exception>
	public void AssertIfInvalid<TInput, TValue>
	(
		TInput Input,
		TValue Value,
		Expression<Func<TInput, TValue>> ValueExpression,
		IEnumerable<TValue> ValidValues
	)
	{
		// ValidValues is enumerated by Contains and may be enumerated again when the error is
		// built, so a lazy sequence runs twice on failure.
		if (!ValidValues.Contains(Value))
		{
			// Same failure path as the getter overload, with the value supplied by the caller.
			throw InvalidEnum(Input, Value, ValueExpression, ValidValues);
		}
	}

	/// <summary>
	/// Gets an invalid value exception
	/// </summary>
	/// <typeparam name="TInput">The input type</typeparam>
	/// <typeparam name="TValue">The value type</typeparam>
	/// <param name="Input">The input</param>
	/// <param name="Value">The value</param>
	/// <param name="ValueExpression">The value expression</param>
	/// <returns>An exception</returns>
	public Exception InvalidValue<TInput, TValue>
	(
		TInput Input,
		TValue Value,
		Expression<Func<TInput, TValue>> ValueExpression
	)
	{
		// The input is kept in the signature so TInput can be inferred for the expression, but it
		// plays no part in the exception.
		Input.Ignore();

		// The expression must be a member access that the context can map to a column; the value
		// itself is never inspected here.
		var ColumnName = Context.GetColumnName(ValueExpression);

		return FrameExceptions.InvalidValue(Value, ColumnName);
	}

	/// <summary>
	/// Gets an invalid enum exception
	/// </summary>
	/// <typeparam name="TInput">The input type</typeparam>
	/// <typeparam name="TValue">The value type</typeparam>
	/// <param name="Input">The input</param>
	/// <param name="Value">The value</param>
	/// <param name="ValueExpression">The value expression</param>
	/// <param name="ValidValues">The valid values</param>
	/// <returns>An exception</returns>
	public Exception InvalidEnum<TInput, TValue>
	(
		TInput Input,
		TValue Value,
		Expression<Func<TInput, TValue>> ValueExpression,
		IEnumerable<TValue> ValidValues
	)
	{
		// As with InvalidValue, the input only pins down TInput and is otherwise ignored.
		Input.Ignore();

		// Split out so callers that have no input instance can still build the same error by
		// naming TInput explicitly.
		return InvalidEnumForType(Value, ValueExpression, ValidValues);
	}

	/// <summary>
	/// Gets an invalid enum exception for a type
	/// </summary>
	/// <typeparam name="TInput">The input type</typeparam>
	/// <typeparam name="TValue">The value type</typeparam>
	/// <param name="Value">The value</param>
	/// <param name="ValueExpression">The value expression</param>
	/// <param name="ValidValues">The valid values</param>
	/// <returns>An exception</returns>
	public Exception InvalidEnumForType<TInput, TValue>
	(
		TValue Value,
		Expression<Func<TInput, TValue>> ValueExpression,
		IEnumerable<TValue> ValidValues
	)
	{
		// Only the expression's shape matters here; it is never compiled or evaluated.
		var ColumnName = Context.GetColumnName(ValueExpression);

		// The message carries the rejected value, the accepted set and the column, in that
		// argument order.
		return FrameExceptions.InvalidEnum(Value, ValidValues, ColumnName);
	}

	#endregion
}
