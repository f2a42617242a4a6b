/*
 * Immutable records model JSON payloads for form rows, form components, invoices and locations,
 * using init-only properties. Invoices and locations each split into an attributes record and a
 * links record, which are passed as type arguments to JsonBase. The links records hold id
 * references to related records: DataJson wraps a single link and DataJsonList wraps many. Each
 * display override extends the base builder with this record's own fields for debugger text.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record FormRowJson : DisplayRecord
{
    /// <summary>
    /// Nullable array, so a missing list (null) stays distinct from an empty one.
    /// </summary>
    public ImmutableArray<FormComponentJson>? Components { get; init; }

    /// <summary>
    /// Adds nothing to the base output, so rows show only base display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
       => base.GetDebuggerDisplayBuilder(Builder);
}

public record FormComponentJson : JsonBase
{
    public required string Label    { get; init; }
    public          bool   Required { get; init; }

    public required FormComponentJsonType            Component_Type { get; init; }
    /// <summary>
    /// Nullable, unlike Component_Type, so a component can exist without a field type.
    /// </summary>
    public          CustomFieldDefinitionJsonFieldType? Field_Type    { get; init; }

    /// <summary>
    /// Each call returns the builder, so the types, the label and the required flag are appended in
    /// this order.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
       => base.GetDebuggerDisplayBuilder(Builder)
              .Type   .Add(Component_Type)
              .Type   .Add(Field_Type)
              .Data   .Add(Label)
              .Status .IsRequired(Required);
}

public record InvoiceJson : JsonBase<InvoiceJsonAttributes, InvoiceJsonLinks>
{ }

public record InvoiceJsonLinks : JsonLinks
{
    /// <summary>
    /// List links allow null elements, so code reading them must skip null entries.
    /// </summary>
    public DataJsonList<IdReferenceJson?>? Time_Entries           { get; init; }
    public DataJsonList<IdReferenceJson?>? Expenses               { get; init; }
    public DataJsonList<IdReferenceJson?>? Invoice_Adjustments    { get; init; }
    public DataJsonList<IdReferenceJson?>? Transactions           { get; init; }
    public DataJsonList<IdReferenceJson?>? Forwarded_From         { get; init; }
    public DataJson<IdReferenceJson>?      Invoice_Type           { get; init; }
    public DataJson<IdReferenceJson>?      Prospect               { get; init; }
    public DataJson<IdReferenceJson>?      Created_By             { get; init; }
    public DataJson<IdReferenceJson>?      Forwarded_To           { get; init; }
}

public record InvoiceJsonAttributes : JsonAttributes
{
    public          long                  Number                     { get; init; }
    public required InvoiceJsonStatus     Status                     { get; init; }
    public required BankAccountType       Target_Account_Type        { get; init; }
    public required InvoiceJsonPaymentTerms Payment_Terms              { get; init; }
    public          bool                  Include_Balance_Forward    { get; init; }
    public          bool                  Enable_Online_Payment      { get; init; }
    public          bool                  Include_Statement_Of_Accounts { get; init; }
    /// <summary>
    /// Not nullable, so an unset value becomes DateTimeOffset.MinValue rather than null.
    /// </summary>
    public          DateTimeOffset        Invoiced_At                { get; init; }
    public          DateTimeOffset        Due_At                     { get; init; }
    public          DateTimeOffset?       Voided_At                  { get; init; }
    public          string?               Note                       { get; init; }
    /// <summary>
    /// Money is held in whole cents as long integers, so 12345 means 123.45.
    /// </summary>
    public          long                  Amount_Cents               { get; init; }
    public          long                  Amount_Paid_Cents          { get; init; }
    public          long                  Outstanding_Amount_Cents   { get; init; }
    public          string?               Pdf_Url                    { get; init; }

    /// <summary>
    /// Shows the invoice number as an expression, and puts the note at the end as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
       => base.GetDebuggerDisplayBuilder(Builder)
              .Data.AddExpression(Number)
              .Postfix.Add(Note);
}

public record LocationJson : JsonBase<LocationJsonAttributes, LocationJsonLinks>
{ }

public record LocationJsonLinks : JsonLinks
{
    /// <summary>
    /// A single link to the related address record.
    /// </summary>
    public DataJson<IdReferenceJson>? Address { get; init; }
}
