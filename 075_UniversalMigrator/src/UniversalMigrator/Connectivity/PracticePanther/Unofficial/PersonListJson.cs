/*
 * Describes one person entry: name parts, phone and email fields, a deletion flag, and the owning
 * account's name, identifier, tags, assignees and custom field values. Its debugger display adds
 * the display name and the deletion status to what JsonBase provides.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record PersonListJson : JsonBase
{
	public string AccountName { get; init; }
    public string AccountGuid { get; init; }
    public ContactPortalAccessJson Portal { get; init; }
    /// <summary>
    /// The list properties start empty, so code reading an instance that never assigned them sees
    /// zero items rather than null.
    /// </summary>
    public ImmutableList<TagJson> AccountTags { get; init; } = ImmutableList<TagJson>.Empty;
	public ImmutableList<UserReferenceJson> AccountAssignedTo { get; init; } = ImmutableList<UserReferenceJson>.Empty;
	public ImmutableList<CustomFieldValueJson> CustomFieldValues { get; init; } = ImmutableList<CustomFieldValueJson>.Empty;
    public string Email { get; init; }
    public string Mobile { get; init; }
    public string Home { get; init; }
    public string Office { get; init; }
    public string Ext { get; init; }
    public string Fax { get; init; }
    public string Salutation { get; init; }
    public string Position { get; init; }
    public string Prefix { get; init; }
    public bool IsDeleted { get; init; }
    public string FirstName { get; init; }
    public string LastName { get; init; }
    public string MiddleName { get; init; }
    public string DisplayName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(DisplayName)
			.Status.IsDeleted(IsDeleted);
	}
}
