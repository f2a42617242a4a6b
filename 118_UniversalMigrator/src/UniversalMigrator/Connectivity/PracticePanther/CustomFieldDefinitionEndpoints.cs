/*
 * Points three typed endpoints at the shared custom-field-scheme-definitions path. Reading one
 * definition uses that path plus an id. Each subclass narrows listing to its own suffix, so
 * listing account definitions requests custom-field-scheme-definitions/account. The TJson
 * constraint keeps every subclass on a CustomFieldDefinitionJson type.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public abstract class CustomFieldDefinitionEndpoint<TJson>
	: JsonEndpoint<TJson>
	where TJson: CustomFieldDefinitionJson
{
	protected override string GetFragment() => "custom-field-scheme-definitions";
}


public class AccountCustomFieldDefinitionEndpoint()
	: CustomFieldDefinitionEndpoint<AccountCustomFieldDefinitionJson>
{
	protected override string ListFragment() => "custom-field-scheme-definitions/account";
}

public class MatterCustomFieldDefinitionEndpoint()
	: CustomFieldDefinitionEndpoint<MatterCustomFieldDefinitionJson>
{
	protected override string ListFragment() => "custom-field-scheme-definitions/matter";
}

public class ContactCustomFieldDefinitionEndpoint()
	: CustomFieldDefinitionEndpoint<ContactCustomFieldDefinitionJson>
{
	protected override string ListFragment() => "custom-field-scheme-definitions/contact";
}
