/*
 * Carries a column name and a data reader into column map parsing, with a generic form that also
 * carries a typed Record.
 */
namespace UniversalMigrator.Storage.Legacy
{
    public abstract record ColumnMapParserContext(
        string Column,
        IDataReader Reader)
        : DisplayRecord
    {
        /// <summary>
        /// Builds debugger display string
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds the column name to the base display data.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Column)
                ;
        }

        /// <summary>
        /// Lets callers build the generic form with T inferred from the Record argument.
        /// </summary>
        public static ColumnMapParserContext<T> Create<T>(
            string Column,
            IDataReader Reader,
            T Record)
        {
            return new ColumnMapParserContext<T>(Column, Reader, Record);
        }
    }

    public record ColumnMapParserContext<T>(
        string Column,
        IDataReader Reader,
        T Record)
        : ColumnMapParserContext(Column, Reader)
    {

    }
}
