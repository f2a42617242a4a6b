/*
 * Turns a dynamic CSV row into a CustomFieldValueCsv with one column processor per field; callers
 * replace processors through init syntax and then call Parse for each row.
 */
using CsvHelper;

namespace UniversalMigrator.Extract.Csv.Documents;

public partial record CustomFieldValueCsvColumnMapper : DisplayRecord, IDynamicCsvParser<CustomFieldValueCsv>
{
    public IColumnProcessor<string> Parent_Id    {get; init;}
    public IColumnProcessor<string> Field_Id   {get; init;}
    public IColumnProcessor<string> Field_Value       {get; init;}

    /// <summary>
    /// Every processor starts as ColumnProcessors.Empty, so Parse can still call GetValue on a
    /// field that was never mapped.
    /// </summary>
    public CustomFieldValueCsvColumnMapper() : base()
    {
        this.Parent_Id    = ColumnProcessors.Empty;
        this.Field_Id   = ColumnProcessors.Empty;
        this.Field_Value       = ColumnProcessors.Empty;
    }

    public CustomFieldValueCsv Parse(DynamicCsv Input)
        => new CustomFieldValueCsv()
        {
            Parent_Id     = this.Parent_Id.GetValue(Input),
            Field_Id    = this.Field_Id.GetValue(Input),
            Field_Value        = this.Field_Value.GetValue(Input),
        };
}
