/*
 * Factory methods that build column processors from constants, delegates or lists of header
 * references. Processors for common constants are created once and held in static properties.
 * Default<T> returns the first shared constant whose processor type matches T.
 */
using System.Collections.Immutable;

using CsvHelper;

namespace UniversalMigrator.Extract.Csv;

public static class ColumnProcessors
{
  public static IColumnProcessor<string> Empty { get; } = FromConstant( string.Empty );
  public static IColumnProcessor<System.Collections.Immutable.ImmutableList<string>> EmptyList { get; } = FromConstant( System.Collections.Immutable.ImmutableList<string>.Empty );
  public static IColumnProcessor<bool> False { get; } = FromConstant( false );
  public static IColumnProcessor<UniversalMigrator.Storage.PacketStatus> Active { get; } = FromConstant( UniversalMigrator.Storage.PacketStatus.Active );

  public static IColumnProcessor<long> LongZero { get; } = FromConstant(0L);

  public static IColumnProcessor<decimal> DecimalZero { get; } = FromConstant( 0M );

  public static IColumnProcessor<System.DateTimeOffset?> NullDateTimeOffset { get; } = FromConstant<System.DateTimeOffset?>( null );

  // ReSharper disable once SuggestBaseTypeForParameterInConstructor
  public static IColumnProcessor<T> FromConstant<T>( T Value ) => new ConstantColumnProcessor<T>( Value );
  public static IColumnProcessor<T> FromFunc<T>( System.Func<DynamicCsv, T> Func ) => new FuncColumnProcessor<T>(Func);

  public static IColumnProcessor<System.DateTimeOffset?> FromDateTimeOffsetColumn( params HeaderReference[] ColumnNames ) => new FirstDateTimeOffsetColumnProcessor( ColumnNames );

  public static IColumnProcessor<System.DateTimeOffset?> FromUnixDateColumn( params HeaderReference[] ColumnNames ) => new FirstUnixDateTimeOffsetColumnProcessor( ColumnNames );

  public static IColumnProcessor<string> FromPathColumns( params HeaderReference[] ColumnNames ) => new PathColumnsProcessor( ColumnNames );


  public static IColumnProcessor<string> FromStringColumn(params HeaderReference[] ColumnNames) => new FirstStringColumnProcessor( ColumnNames );

  public static IColumnProcessor<string> FromPipeStringColumn( params HeaderReference[] ColumnNames ) => new FirstPipeStringColumnProcessor( ColumnNames );

  public static IColumnProcessor<long> FromLongColumn( params HeaderReference[] ColumnNames ) => new FirstLongColumnProcessor( ColumnNames );

  public static IColumnProcessor<decimal> FromDecimalColumn( params HeaderReference[] ColumnNames ) => new FirstDecimalColumnProcessor( ColumnNames );

  public static IColumnProcessor<string> FromDisplayNumberColumns( params HeaderReference[] ColumnNames ) => new DisplayNumberColumnsProcessor( ColumnNames );
  public static IColumnProcessor<string> FromFolderColumns( params HeaderReference[] ColumnNames ) => new FolderColumnsProcessor( ColumnNames );
  public static IColumnProcessor<string> FromAggregateIdColumns( params HeaderReference[] ColumnNames ) => new AggregateIdColumnsProcessor( ColumnNames );

  /// <summary>
  /// This property comes after the processors it lists because static initializers run in textual
  /// order. If it came earlier, its entries would still be null.
  /// </summary>
  private static ImmutableArray<object> Defaults { get; } = [ Empty, False, Active, LongZero, DecimalZero, NullDateTimeOffset, EmptyList ];

  /// <summary>
  /// The entries are searched in list order, so Default&lt;string&gt;() returns Empty and
  /// Default&lt;long&gt;() returns LongZero. A T with no entry, such as int, makes First throw
  /// InvalidOperationException.
  /// </summary>
  public static IColumnProcessor<T> Default<T>() => Defaults.OfType<IColumnProcessor<T>>().First();
}
