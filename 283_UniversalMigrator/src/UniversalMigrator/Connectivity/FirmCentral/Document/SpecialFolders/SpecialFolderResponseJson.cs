/*
 * Pairs two SpecialFolderJson values in a JsonBase record. Printing, hashing and equality run the
 * base members first and then the two folders. Each folder is handled through SpecialFolderJson's
 * own ToString, GetHashCode and Equals, so the whole response compares by value down to the folder
 * Ids.
 */
using System;
using System.Collections.Generic;
using System.Text;

using static System.Diagnostics.Debugger;


namespace UniversalMigrator.Connectivity.FirmCentral.Document.SpecialFolders;

public record SpecialFolderResponseJson : JsonBase
{
    protected override Type EqualityContract => GetType();

    public SpecialFolderJson MyDocuments { get; init; } = null!;
    public SpecialFolderJson FirmLibrary { get; init; } = null!;


    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("SpecialFolderResponseJson");
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected 
        override bool
        PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(MyDocuments));
        builder.Append(" = ");
        // Appends the nested record's own ToString, so the folder prints as SpecialFolderJson {
        // ... } inside this text, and a null folder prints as nothing.
        builder.Append((object?)MyDocuments);
        builder.Append(", ");

        builder.Append(nameof(FirmLibrary));
        builder.Append(" = ");
        builder.Append((object?)FirmLibrary);
        return true;
    }

    public override int GetHashCode()
    {
        return (base.GetHashCode() * -1521134295 + EqualityComparer<SpecialFolderJson>.Default.GetHashCode(MyDocuments)) * -1521134295 + EqualityComparer<SpecialFolderJson>.Default.GetHashCode(FirmLibrary);
    }

    public virtual bool Equals(SpecialFolderResponseJson? other)
    {
        return (object)(this) == other 
            || (base.Equals(other) 
                && EqualityComparer<SpecialFolderJson>.Default.Equals(MyDocuments, other.MyDocuments) 
                && EqualityComparer<SpecialFolderJson>.Default.Equals(FirmLibrary, other.FirmLibrary));
    }


    protected SpecialFolderResponseJson(SpecialFolderResponseJson original) : base(original)
    {
        // Copies references only, so a with-copy shares the same folder instances. Sharing them is
        // harmless because their properties are init-only.
        MyDocuments = original.MyDocuments;
        FirmLibrary = original.FirmLibrary;
    }

    public SpecialFolderResponseJson() 
    {
    }
}
