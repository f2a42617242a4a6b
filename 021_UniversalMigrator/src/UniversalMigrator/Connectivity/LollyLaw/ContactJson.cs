/*
 * Holds one contact's details as init-only, mostly nullable properties on top of AuditBase<long>,
 * and shapes how that record appears as text. The debugger display adds the company and the name
 * parts to what the base builds. The record's ToString text is produced by the PrintMembers
 * override, which writes every property of this record after the base members.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactJson : AuditBase<long>
{
    public string? CityOfBirth { get; init; }
    public string? CountryOfBirth { get; init; }
    public string? ProvinceOfBirth { get; init; }
    public string? AlienNo { get; init; }
    public string? Company { get; init; }
    public string? DmsFolderIdentifier { get; init; }
    public DateTimeOffset? DoB { get; init; }
    public string? DoBStr { get; init; }
    public string? DriveFolderIdentifier { get; init; }
    public string? QbCustomerId { get; init; }
    public string? Title { get; init; }
    public string? FirstName { get; init; }
    public string? MiddleName { get; init; }
    public string? LastName { get; init; }
    public long? FolderIdentifier { get; init; }
    public string? MaidenName { get; init; }
    public bool Person { get; init; }
    public ContactJsonMetaData? MetaData { get; init; }

    /// <summary>
    /// Adds Company, then FirstName, MiddleName and LastName, in that order, to the Data of the
    /// builder returned by the base, so the base entries come first; null values are passed along
    /// unchanged.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(
            new[] // Data
            {
            Company,
            FirstName, MiddleName, LastName,
            }); // Data.Add


    /// <summary>
    /// The record's ToString calls PrintMembers to fill the text between its braces.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The base returns true only when it wrote something, and only then is a separator needed
        // so its last member and CityOfBirth do not run together.
        if (base.PrintMembers(builder))
        {
            builder.Append($", ");
        }

        builder.Append($"{nameof(CityOfBirth)} = {CityOfBirth}, ");
        builder.Append($"{nameof(CountryOfBirth)} = {CountryOfBirth}, ");
        builder.Append($"{nameof(ProvinceOfBirth)} = {ProvinceOfBirth}, ");
        builder.Append($"{nameof(AlienNo)} = {AlienNo}, ");
        builder.Append($"{nameof(Company)} = {Company}, ");
        builder.Append($"{nameof(DmsFolderIdentifier)} = {DmsFolderIdentifier}, ");
        // Interpolation formats DoB with the current culture and prints nothing when it is null.
        builder.Append($"{nameof(DoB)} = {DoB}, ");
        builder.Append($"{nameof(DoBStr)} = {DoBStr}, ");
        builder.Append($"{nameof(DriveFolderIdentifier)} = {DriveFolderIdentifier}, ");
        builder.Append($"{nameof(QbCustomerId)} = {QbCustomerId}, ");
        builder.Append($"{nameof(Title)} = {Title}, ");
        builder.Append($"{nameof(FirstName)} = {FirstName}, ");
        builder.Append($"{nameof(MiddleName)} = {MiddleName}, ");
        builder.Append($"{nameof(LastName)} = {LastName}, ");
        builder.Append($"{nameof(FolderIdentifier)} = {FolderIdentifier}, ");
        builder.Append($"{nameof(MaidenName)} = {MaidenName}, ");
        builder.Append($"{nameof(Person)} = {Person}, ");
        // The last member has no trailing separator; returning true tells a derived record that
        // members were written.
        builder.Append($"{nameof(MetaData)} = {MetaData}");

        return true;
    }
}
