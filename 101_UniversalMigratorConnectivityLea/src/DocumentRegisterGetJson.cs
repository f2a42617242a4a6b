/*
 * Holds one document register row as read from a JSON payload, with most columns as nullable
 * strings or nullable longs. It supplies by hand the record members the compiler would otherwise
 * generate: text output, value equality, hashing and the copy constructor used by with
 * expressions. Each of those members calls the JsonRecord base first and then walks the same 27
 * properties in the same order. A property added to the record must therefore be added to
 * PrintMembers, GetHashCode, Equals and the copy constructor alike, or the member that misses it
 * will ignore it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record DocumentRegisterGetJson : JsonRecord
{
    public string? DocumentRegisterId { get; init; }
    public string? DocumentPacketId { get; init; }
    public string? PacketNumber { get; init; }
    public string? MatterId { get; init; }
    public string? CardId { get; init; }
    public string? PacketLocation { get; init; }
    public string? DocumentTypeId { get; init; }
    public string? DocumentTypeName { get; init; }
    public string? DocumentNumber { get; init; }
    public long? DocumentNumberAuto { get; init; }
    public string? DocumentDate { get; init; }
    public string? DocumentDescription { get; init; }
    public string? DocumentStoreDate { get; init; }
    public long? RemovedId { get; init; }
    public string? RemovedByStaffId { get; init; }
    public string? RemovedReason { get; init; }
    public string? RemovedDate { get; init; }
    public string? Comments { get; init; }
    public string? FileDocumentId { get; init; }
    public string? FileDocumentName { get; init; }
    public long? Deleted { get; init; }
    public long? RowVersion { get; init; }
    public string? FileExtension { get; init; }
    /// <summary>
    /// Unlike the other numeric columns this one is not nullable. An instance that never sets it
    /// holds 0, so equality and hashing cannot tell a missing value from an explicit 0.
    /// </summary>
    public long FileStoredType { get; init; }
    public string? Memo { get; init; }
    public string? DocRegMatterId { get; init; }
    public string? ShortCut { get; init; }
    /// <summary>
    /// Extends the base debugger summary by adding the document type name to its Type part and the
    /// description to its Data part; either value may be null here.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.DocumentTypeName).Data.Add(this.DocumentDescription);
    #region Standard Record Members
    /// <summary>
    /// Produces text such as DocumentRegisterGetJson { DocumentRegisterId = 12, ... ShortCut = }.
    /// Because PrintMembers below always returns true, the space before the closing brace is always
    /// written.
    /// </summary>
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("DocumentRegisterGetJson");
        sb.Append(" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <summary>
    /// Writes the base members first and adds a comma after them only when the base reports that it
    /// wrote something, then lists every property as Name = value separated by commas. Casting to
    /// object selects StringBuilder.Append(object), which writes nothing for null, so a missing
    /// value shows as an empty slot such as Memo = , while a nullable long with a value is boxed
    /// and written through its ToString.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("DocumentRegisterId = ");
        builder.Append((object?)DocumentRegisterId);
        builder.Append(", ");
        builder.Append("DocumentPacketId = ");
        builder.Append((object?)DocumentPacketId);
        builder.Append(", ");
        builder.Append("PacketNumber = ");
        builder.Append((object?)PacketNumber);
        builder.Append(", ");
        builder.Append("MatterId = ");
        builder.Append((object?)MatterId);
        builder.Append(", ");
        builder.Append("CardId = ");
        builder.Append((object?)CardId);
        builder.Append(", ");
        builder.Append("PacketLocation = ");
        builder.Append((object?)PacketLocation);
        builder.Append(", ");
        builder.Append("DocumentTypeId = ");
        builder.Append((object?)DocumentTypeId);
        builder.Append(", ");
        builder.Append("DocumentTypeName = ");
        builder.Append((object?)DocumentTypeName);
        builder.Append(", ");
        builder.Append("DocumentNumber = ");
        builder.Append((object?)DocumentNumber);
        builder.Append(", ");
        builder.Append("DocumentNumberAuto = ");
        builder.Append((object?)DocumentNumberAuto);
        builder.Append(", ");
        builder.Append("DocumentDate = ");
        builder.Append((object?)DocumentDate);
        builder.Append(", ");
        builder.Append("DocumentDescription = ");
        builder.Append((object?)DocumentDescription);
        builder.Append(", ");
        builder.Append("DocumentStoreDate = ");
        builder.Append((object?)DocumentStoreDate);
        builder.Append(", ");
        builder.Append("RemovedId = ");
        builder.Append((object?)RemovedId);
        builder.Append(", ");
        builder.Append("RemovedByStaffId = ");
        builder.Append((object?)RemovedByStaffId);
        builder.Append(", ");
        builder.Append("RemovedReason = ");
        builder.Append((object?)RemovedReason);
        builder.Append(", ");
        builder.Append("RemovedDate = ");
        builder.Append((object?)RemovedDate);
        builder.Append(", ");
        builder.Append("Comments = ");
        builder.Append((object?)Comments);
        builder.Append(", ");
        builder.Append("FileDocumentId = ");
        builder.Append((object?)FileDocumentId);
        builder.Append(", ");
        builder.Append("FileDocumentName = ");
        builder.Append((object?)FileDocumentName);
        builder.Append(", ");
        builder.Append("Deleted = ");
        builder.Append((object?)Deleted);
        builder.Append(", ");
        builder.Append("RowVersion = ");
        builder.Append((object?)RowVersion);
        builder.Append(", ");
        builder.Append("FileExtension = ");
        builder.Append((object?)FileExtension);
        builder.Append(", ");
        builder.Append("FileStoredType = ");
        // FileStoredType is cast to plain object because it can never be null, so a default
        // instance prints FileStoredType = 0.
        builder.Append((object)FileStoredType);
        builder.Append(", ");
        builder.Append("Memo = ");
        builder.Append((object?)Memo);
        builder.Append(", ");
        builder.Append("DocRegMatterId = ");
        builder.Append((object?)DocRegMatterId);
        builder.Append(", ");
        builder.Append("ShortCut = ");
        builder.Append((object?)ShortCut);
        // Returning true tells callers, including ToString and any derived PrintMembers, that text
        // was written and a separator is needed.
        return true;
    }
    /// <summary>
    /// Folds the base hash and each property's hash in declaration order: at each step the running
    /// value is multiplied by -1521134295 and the next hash is added. For example, a running value
    /// of 1 followed by a property hash of 5 gives -1521134290. The products overflow for almost
    /// any input, so this relies on int arithmetic wrapping unchecked. EqualityComparer.Default
    /// returns 0 for a null string or an empty long?, so null properties do not throw, and
    /// instances that are equal under Equals produce the same hash.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((((((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(DocumentRegisterId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(DocumentPacketId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(PacketNumber)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(MatterId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(CardId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(PacketLocation)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(DocumentTypeId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(DocumentTypeName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(DocumentNumber)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(DocumentNumberAuto)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(DocumentDate)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(DocumentDescription)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(DocumentStoreDate)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(RemovedId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(RemovedByStaffId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(RemovedReason)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(RemovedDate)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Comments)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FileDocumentId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FileDocumentName)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Deleted)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(RowVersion)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FileExtension)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(FileStoredType)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Memo)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(DocRegMatterId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ShortCut);
    }
    /// <summary>
    /// Returns true at once when both references point to the same object. Otherwise the base
    /// comparison must pass before any property is read, and the other! dereference counts on that
    /// base check having already rejected a null argument. Strings are compared with the default
    /// comparer, which is ordinal and case-sensitive, so Pdf and pdf differ, and two nulls count as
    /// equal. Nullable longs are equal when both are null or both hold the same number.
    /// </summary>
    public virtual bool Equals(DocumentRegisterGetJson? other)
    {
        return (object)this == (object?)other || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(DocumentRegisterId, other!.DocumentRegisterId) && EqualityComparer<string?>.Default.Equals(DocumentPacketId, other.DocumentPacketId) && EqualityComparer<string?>.Default.Equals(PacketNumber, other.PacketNumber) && EqualityComparer<string?>.Default.Equals(MatterId, other.MatterId) && EqualityComparer<string?>.Default.Equals(CardId, other.CardId) && EqualityComparer<string?>.Default.Equals(PacketLocation, other.PacketLocation) && EqualityComparer<string?>.Default.Equals(DocumentTypeId, other.DocumentTypeId) && EqualityComparer<string?>.Default.Equals(DocumentTypeName, other.DocumentTypeName) && EqualityComparer<string?>.Default.Equals(DocumentNumber, other.DocumentNumber) && EqualityComparer<long?>.Default.Equals(DocumentNumberAuto, other.DocumentNumberAuto) && EqualityComparer<string?>.Default.Equals(DocumentDate, other.DocumentDate) && EqualityComparer<string?>.Default.Equals(DocumentDescription, other.DocumentDescription) && EqualityComparer<string?>.Default.Equals(DocumentStoreDate, other.DocumentStoreDate) && EqualityComparer<long?>.Default.Equals(RemovedId, other.RemovedId) && EqualityComparer<string?>.Default.Equals(RemovedByStaffId, other.RemovedByStaffId) && EqualityComparer<string?>.Default.Equals(RemovedReason, other.RemovedReason) && EqualityComparer<string?>.Default.Equals(RemovedDate, other.RemovedDate) && EqualityComparer<string?>.Default.Equals(Comments, other.Comments) && EqualityComparer<string?>.Default.Equals(FileDocumentId, other.FileDocumentId) && EqualityComparer<string?>.Default.Equals(FileDocumentName, other.FileDocumentName) && EqualityComparer<long?>.Default.Equals(Deleted, other.Deleted) && EqualityComparer<long?>.Default.Equals(RowVersion, other.RowVersion) && EqualityComparer<string?>.Default.Equals(FileExtension, other.FileExtension) && EqualityComparer<long>.Default.Equals(FileStoredType, other.FileStoredType) && EqualityComparer<string?>.Default.Equals(Memo, other.Memo) && EqualityComparer<string?>.Default.Equals(DocRegMatterId, other.DocRegMatterId) && EqualityComparer<string?>.Default.Equals(ShortCut, other.ShortCut));
    }
    /// <summary>
    /// Backs with expressions: the base part is copied first, then every property is assigned from
    /// the original. Strings are immutable and the longs are values, so the copy shares nothing
    /// that either instance can change.
    /// </summary>
    protected DocumentRegisterGetJson(DocumentRegisterGetJson original) : base(original)
    {
        this.DocumentRegisterId = original.DocumentRegisterId;
        this.DocumentPacketId = original.DocumentPacketId;
        this.PacketNumber = original.PacketNumber;
        this.MatterId = original.MatterId;
        this.CardId = original.CardId;
        this.PacketLocation = original.PacketLocation;
        this.DocumentTypeId = original.DocumentTypeId;
        this.DocumentTypeName = original.DocumentTypeName;
        this.DocumentNumber = original.DocumentNumber;
        this.DocumentNumberAuto = original.DocumentNumberAuto;
        this.DocumentDate = original.DocumentDate;
        this.DocumentDescription = original.DocumentDescription;
        this.DocumentStoreDate = original.DocumentStoreDate;
        this.RemovedId = original.RemovedId;
        this.RemovedByStaffId = original.RemovedByStaffId;
        this.RemovedReason = original.RemovedReason;
        this.RemovedDate = original.RemovedDate;
        this.Comments = original.Comments;
        this.FileDocumentId = original.FileDocumentId;
        this.FileDocumentName = original.FileDocumentName;
        this.Deleted = original.Deleted;
        this.RowVersion = original.RowVersion;
        this.FileExtension = original.FileExtension;
        this.FileStoredType = original.FileStoredType;
        this.Memo = original.Memo;
        this.DocRegMatterId = original.DocRegMatterId;
        this.ShortCut = original.ShortCut;
        return;
    }
    /// <summary>
    /// Declaring the copy constructor stops the compiler from supplying a parameterless one. This
    /// restores it for object initializers and for serializers that need a public parameterless
    /// constructor.
    /// </summary>
    public DocumentRegisterGetJson()
    {
    }
    #endregion Standard Record Members
}
