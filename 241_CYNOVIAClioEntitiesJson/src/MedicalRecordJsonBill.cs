using System;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A medical bill record; every field is nullable, so a missing JSON property stays null rather
/// than becoming zero or a default date.
/// </summary>
public record MedicalRecordJsonBill : JsonBase<long, MedicalRecordJsonBill>
{
    public string? Name { get; init; }

    public decimal? Amount { get; init; }

    public decimal? Adjustment { get; init; }

    public DateTimeOffset? Bill_Date { get; init; }

    public DateTimeOffset? Bill_Received_Date { get; init; }

    public string? Damage_Type { get; init; }

    public long? Document_Id { get; init; }

    /// <summary>
    /// The debugger text is the base display plus Damage_Type as the type, Name as the data and
    /// Amount as the postfix; any of these may be null.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .WithType(Damage_Type)
                   .WithData(Name)
                   .WithPostfix(Amount);
    }

    /// <summary>
    /// This overrides the record-generated text so the shape stays "TypeName { members }".
    /// PrintMembers always returns true here, so a space always comes before the closing brace.
    /// </summary>
    public override string ToString()
    {
        var Self = this;
        StringBuilder Builder = new();

        // Start the format.
        Builder.Append($"{Self.GetType().Name} {{ ");

        // Append all of the data members.
        if (Self.PrintMembers(Builder))
            // Prepend a space for formatting.
            Builder.Append(' ');

        // Close the format.
        Builder.Append('}');
        var Result = Builder.ToString();

        return Result;
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        var Self = this;

        // Base members are written first; the comma separator is added only when the base reported
        // that it wrote something.
        var PrintMembers = base.PrintMembers(builder);
        // Append the comma and space if we've already appended members.
        if (PrintMembers)
            builder.Append(", ");

        // A null value prints as nothing after "= ", so null and empty text look the same in the
        // output.
        builder.Append($"Name = {Self.Name}, ");
        builder.Append($"Amount = {Self.Amount?.ToString()}, ");
        builder.Append($"Adjustment = {Self.Adjustment?.ToString()}, ");
        builder.Append($"Bill_Date = {Self.Bill_Date?.ToString()}, ");
        builder.Append($"Bill_Received_Date = {Self.Bill_Received_Date?.ToString()}, ");
        builder.Append($"Damage_Type = {Self.Damage_Type}, ");
        builder.Append($"Document_Id = {Self.Document_Id?.ToString()}");

        // We return true indicating that we have aleady printed
        // some members.
        return true;
    }
}
