/*
 * Models one vehicle-note row from the legacy database and provides the async listing that reads
 * such rows. ListAsync passes the select query and the static Parser to LegacyParser.ListAsync,
 * which builds one record per row through Parser; the resulting stream then goes through
 * WhereIdIsNotDefaultAsync before it reaches the caller. Equality, hashing, copying and text
 * output are written out by hand on top of the LegacyBase members and all cover the same ten
 * fields, so a new property must be added to each of them to stay consistent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using System.Linq;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// Represents a single row in the VEHICLE_NOTES_VIEW database view.
/// </summary>
internal record VehicleNote : LegacyBase<long>
{
    /// <inheritdoc/>
    protected override Type EqualityContract => typeof(VehicleNote);
    /// <inheritdoc/>
    public required String Matter_Id { get; init; } 
    /// <inheritdoc/>
    public required Int64? Contact_Id { get; init; } 
    /// <inheritdoc/>
    public required Int64 Operator_Contact_Id { get; init; } 
    /// <inheritdoc/>
    public required String MakeModel { get; init; } 
    /// <inheritdoc/>
    public required String ModelYear { get; init; } 
    /// <inheritdoc/>
    public required String LicensePlate { get; init; } 
    /// <inheritdoc/>
    public required String State { get; init; } 
    /// <inheritdoc/>
    public required String RegistrationNumber { get; init; } 
    /// <inheritdoc/>
    public required String PartyVehicleRelation { get; init; } 
    /// <inheritdoc/>
    public required String Note { get; init; } 
    
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base builder is returned unchanged, so the debugger display shows only what
        // LegacyBase adds and none of this record's own fields.
        var Base = base.GetDebuggerDisplayBuilder(Builder);

        return Base;
    }

    /// <summary>
    /// Each column is looked up by a name held in Translations and assigned to the matching init
    /// property, so column names can change without touching this code. Raw_Content also keeps
    /// every value of the row, including columns that are not mapped to properties.
    /// </summary>
    static VehicleNote Parser(DataReaderParserContext Context) => new()
        { 
            Id = Context.TryParseLong(Translations.ID_0), 
            Matter_Id = Context.TryParseString(Translations.Matter_Id_1, true), 
            Contact_Id = Context.TryParseLong(Translations.Contact_Id_2), 
            MakeModel = Context.TryParseString(Translations.MakeModel_3, true), 
            ModelYear = Context.ParseString(Translations.ModelYear_4, true), 
            LicensePlate = Context.TryParseString(Translations.LicensePlate_5, true), 
            State = Context.TryParseString(Translations.State_6, true), 
            RegistrationNumber = Context.TryParseString(Translations.RegistrationNumber_7, true), 
            PartyVehicleRelation = Context.TryParseString(Translations.PartyVehicleRelation_8, true), 
            Operator_Contact_Id = Context.TryParseLong(Translations.OperatorContactId_9), 
            Note = Context.TryParseString(Translations.Note_10, true), 
            Raw_Content = Context.TryParseAllValues()
        };

    /// <summary>
    /// Reads all <see cref="VehicleNote"/> data from the database via the VEHICLE_NOTES_VIEW view.
    /// </summary>
    /// <param name="ConnectionString">The database connection string.</param>
    /// <param name="ConnectionType">The database connection type.</param>
    /// <param name="Token">An optional cancellation token.</param>
    /// <returns>An async enumerable of <see cref="VehicleNote"/> records.</returns>
    public static IAsyncEnumerable<VehicleNote> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The SQL text is not inline but comes from Translations, so changing the view or its
        // columns means editing that resource together with the column names used in Parser.
        var Query = Translations.VehicleNotesViewSelectQuery_11;

        // Parser is passed as a delegate and is called by LegacyParser, not by code in this
        // record.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token)
            .WhereIdIsNotDefaultAsync();
    }

    /// <inheritdoc/>
    public override String ToString()
    {
        var Builder = new StringBuilder();

        // The opening and closing tokens are appended first, and the member list follows them.
        Builder.Append(Translations.DataRecordToStringBegin_12);
        Builder.Append(Translations.DataRecordToStringEnd_13);

        // PrintMembers here always returns true, so a space is always written before the closing
        // brace.
        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override Boolean PrintMembers(StringBuilder Builder)
    {
        // The separator is added only when the base printed something, which avoids a leading
        // separator in front of the first field.
        if (base.PrintMembers(Builder))
            Builder.Append(Translations.PrintMembersPrintMembersSeparatorToken_14);

        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_15);
        Builder.Append(Matter_Id);
        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_16);
        // A null Contact_Id prints as an empty string, because Nullable ToString returns an empty
        // string when there is no value.
        Builder.Append(Contact_Id.ToString());
        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_17);
        Builder.Append(Operator_Contact_Id.ToString());
        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_18);
        Builder.Append(MakeModel);
        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_19);
        Builder.Append(ModelYear);
        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_20);
        Builder.Append(LicensePlate);
        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_21);
        Builder.Append(State);
        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_22);
        Builder.Append(RegistrationNumber);
        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_23);
        Builder.Append(PartyVehicleRelation);
        Builder.Append(Translations.PrintMembersPrintMembersSuffixToken_24);
        Builder.Append(Note);

        return true;
    }

    /// <inheritdoc/>
    public override Int32 GetHashCode()
    {
        // The hash starts from the base hash and mixes in each field in turn as hash = hash *
        // -1521134295 + fieldHash. With a base hash of 1 and a Matter_Id hash of 5, the first step
        // gives -1521134290. Because each step multiplies the running result, reordering these
        // lines changes every hash value.
        var hashCode = base.GetHashCode();

        // The default string comparer hashes a null string as 0, so null fields do not throw here.
        hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode(Matter_Id);
        hashCode = hashCode * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(Contact_Id);
        hashCode = hashCode * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(Operator_Contact_Id);
        hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode(MakeModel);
        hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode(ModelYear);
        hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode(LicensePlate);
        hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode(State);
        hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode(RegistrationNumber);
        hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode(PartyVehicleRelation);
        hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode(Note);
        return hashCode;
    }

    /// <inheritdoc/>
    public virtual Boolean Equals(VehicleNote? other)
    {
        // The reference check returns true early for the same instance. Otherwise the base
        // comparison runs first, and then the same ten fields hashed in GetHashCode are compared,
        // so records that are equal here also hash equally.
        return ReferenceEquals(this, other) || base.Equals(other)
&& EqualityComparer<String>.Default.Equals(Matter_Id, other.Matter_Id)
&& EqualityComparer<Int64?>.Default.Equals(Contact_Id, other.Contact_Id)
&& EqualityComparer<Int64>.Default.Equals(Operator_Contact_Id, other.Operator_Contact_Id)
&& EqualityComparer<String>.Default.Equals(MakeModel, other.MakeModel)
&& EqualityComparer<String>.Default.Equals(ModelYear, other.ModelYear)
&& EqualityComparer<String>.Default.Equals(LicensePlate, other.LicensePlate)
&& EqualityComparer<String>.Default.Equals(State, other.State)
&& EqualityComparer<String>.Default.Equals(RegistrationNumber, other.RegistrationNumber)
&& EqualityComparer<String>.Default.Equals(PartyVehicleRelation, other.PartyVehicleRelation)
&& EqualityComparer<String>.Default.Equals(Note, other.Note);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VehicleNote"/> class.
    /// </summary>
    /// <param name="original"></param>
    [SetsRequiredMembers]
    protected VehicleNote(VehicleNote original) : base(original)
    {
        // This copy constructor is what a with expression calls. SetsRequiredMembers tells the
        // compiler that every required property is set here, so copies need no object initializer.
        // The string fields are immutable, so the original and its copy can safely hold the same
        // instances.
        Matter_Id = original.Matter_Id;
        Contact_Id = original.Contact_Id;
        Operator_Contact_Id = original.Operator_Contact_Id;
        MakeModel = original.MakeModel;
        ModelYear = original.ModelYear;
        LicensePlate = original.LicensePlate;
        State = original.State;
        RegistrationNumber = original.RegistrationNumber;
        PartyVehicleRelation = original.PartyVehicleRelation;
        Note = original.Note;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="VehicleNote"/> class.
    /// </summary>
    public VehicleNote()
    {
    }
}
