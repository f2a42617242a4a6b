/*
 * Models one professional interest of the current user, shown in the debugger by its text.
 */
global using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cvent;

public record CurrentUserProfessionalInterestJson : JsonRecord<string>
{
    public string Text { get; init; }

    /// <summary>
    /// Nullable, so a missing flag stays null instead of reading as false.
    /// </summary>
    public Boolean ? CommonInterest { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Text);
};
