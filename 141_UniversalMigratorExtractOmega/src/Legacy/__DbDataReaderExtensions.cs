namespace UniversalMigrator.Extract.Omega.Legacy;

internal static class __DbDataReaderExtensions
{
    extension(DataReaderParserContext Context)
    {
        // Reads a long from the column named "ID" unless another name is passed.
        public long Id(string Field = "ID") => Context.TryParseLong(Field);
    }
}
