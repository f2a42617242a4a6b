using System;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A medical record period. Start_Date and End_Date are independent and nullable; nothing here
/// checks that the start comes before the end.
/// </summary>
public record MedicalRecordJsonRecord : JsonBase<long, MedicalRecordJsonRecord>
{
    public DateTimeOffset? Start_Date { get; init; }

    public DateTimeOffset? End_Date { get; init; }

    public long? Document_Id { get; init; }

    /// <summary>
    /// Only Start_Date is added to the debugger text, so two periods with the same start look alike
    /// in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).WithData(Start_Date);
    }

    /// <summary>
    /// This keeps the "TypeName { members }" shape. The trailing space before '}' is always added,
    /// because PrintMembers returns true.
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

        // Base members come first; ", " is written only if the base wrote any.
        var PrintMembers = base.PrintMembers(builder);
        // Append the comma and space if we've already appended members.
        if (PrintMembers)
            builder.Append(", ");

        builder.Append($"Start_Date = {Self.Start_Date?.ToString()}, ");
        builder.Append($"End_Date = {Self.End_Date?.ToString()}, ");
        builder.Append($"Document_Id = {Self.Document_Id?.ToString()}");

        // We return true indicating that we have aleady printed
        // some members.
        return true;
    }
}
