/*
 * Typed reference records that point to other records, each adding its own fields to the debugger
 * display its base record builds. Generic bases tie each reference to the record type it points
 * at.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

using System;

/// <summary>
/// Root of the id-based references; it adds nothing to IdJsonBase.
/// </summary>
public record ReferenceJson
 : IdJsonBase;
public record AccountReferenceJson
 : DisplayNameReferenceJson<AccountJson>;
public record ActivityReference
 : DisplayNameReferenceJson;
public record ContactReferenceJson
 : DisplayNameReferenceJson<ContactJson> {
	public AccountReferenceJson Account_Ref { get; init; } = null!;
}
public record CustomFieldDefinitionReferenceJson
 : LabelReferenceJson<CustomFieldDefinitionJson> {
	public CustomFieldType Value_Type { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add( this.Value_Type );
}
public record DocumentFileReferenceJson
 : FileNameReferenceJson<DocumentFileJson>;
/// <summary>
/// Derives from DisplayRecord rather than ReferenceJson, and identifies an email by its address and
/// display name.
/// </summary>
public record EmailAddressReferenceJson
 : DisplayRecord {
	public string Address { get; init; } = null!;

	public string Display_Name { get; init; } = null!;

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add( this.Display_Name )
			.Postfix.Add( this.Address );
}
public record ExpenseCategoryReferenceJson
 : NameReferenceJson<ExpenseCategoryJson>;
public record ItemReferenceJson
 : NameReferenceJson<ItemJson>;
public record MatterReferenceJson
 : DisplayNameReferenceJson<MatterJson>;
public record UserReferenceJson
 : DisplayNameReferenceJson<UserJson> {
	public string Email_Address { get; init; } = null!;

	/// <summary>
	/// The base builder runs first, so the email is added to the Postfix section after anything the
	/// base put there.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.Add( this.Email_Address );
}
