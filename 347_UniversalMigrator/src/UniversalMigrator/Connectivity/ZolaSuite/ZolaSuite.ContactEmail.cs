/*
 * Holds one contact email read from JSON, tied to its owner by PhoneRefTable and RefId.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactEmailJson : JsonRecord<long>
{
    public string EmailAddress { get; init; }
    public bool? IsPrimary { get; init; }
    public ContactReferenceTable PhoneRefTable { get; init; }
    public long RefId { get; init; }
    public bool? IsDeleted { get; init; }
    /// <summary>
    /// Id comes from the JsonRecord&lt;long&gt; base; a null IsDeleted shows as not deleted.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
           .Id.Add(Id)
        .Data.Add(EmailAddress)
      .Status.IsDeleted(IsDeleted ?? false)
      ;

    public ContactEmailJson() { }
}
