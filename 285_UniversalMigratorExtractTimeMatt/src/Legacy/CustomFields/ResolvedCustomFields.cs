/*
 * Builds one custom field view per code for each record kind and serves lookups by code.
 * CustomFieldValueReader walks the codes of its definition view, gathers the resolved definition
 * of every property id under that code, and turns them into a view through the schema its subclass
 * returns from GetSchema. The subclasses only pair a definition view with the matching
 * EntitySchemas custom field schema. Lookups go through the base dictionary's ById map.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using UniversalMigrator.Extract.TimeMatters.Extensions;
using UniversalMigrator.Extract.TimeMatters.Legacy.Entities;
using UniversalMigrator.Extract.TimeMatters.Legacy.Readers;
using System.Runtime.CompilerServices;
namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

class CalendarEntryCustomFieldValueReader(CalendarEntryCustomFieldDefinitionView View)
	: CustomFieldValueReader(View)
{
	protected override CustomFieldSchema GetSchema()
	{
		return EntitySchemas.CalendarEntry.CustomFields;
	}
}

class TaskEntryCustomFieldValueReader(TaskEntryCustomFieldDefinitionView View)
	: CustomFieldValueReader(View)
{
	protected override CustomFieldSchema GetSchema()
	{
		return EntitySchemas.TaskEntry.CustomFields;
	}
}

class ActivityCustomFieldValueReader(ActivityCustomFieldDefinitionView View)
	: CustomFieldValueReader(View)
{
	protected override CustomFieldSchema GetSchema()
	{
		return EntitySchemas.Activity.CustomFields;
	}
}

class ContactCustomFieldValueReader(ContactCustomFieldDefinitionView View)
	: CustomFieldValueReader(View)
{
	protected override CustomFieldSchema GetSchema()
	{
		return EntitySchemas.Contact.CustomFields;
	}
}

class MatterCustomFieldValueReader(MatterCustomFieldDefinitionView View)
	: CustomFieldValueReader(View)
{
	protected override CustomFieldSchema GetSchema()
	{
		return EntitySchemas.Matter.CustomFields;
	}
}

abstract class CustomFieldValueReader(CustomFieldDefinitionView View)
	: AsyncDictionary<string, CustomFieldView>
{
	protected abstract CustomFieldSchema GetSchema();

	/// <summary>
	/// Codes are tried in the caller's order and the first hit wins. For example, with ["A", "B"]
	/// where only "B" has a view, B's view is returned. If none match, the view stored under the
	/// empty code is used, and then an empty view, so the result is never null.
	/// </summary>
	public CustomFieldView GetView(IEnumerable<string> Views)
	{
		CustomFieldView? View = null;
		foreach (string Code in Views)
		{
			CustomFieldView? Temp = TryGetView(Code);
			if (Temp is not null)
			{
				View = Temp;
				break;
			}
		}
		View ??= TryGetView("");
		View ??= [];
		return View;
	}
	public CustomFieldView? TryGetView(string View)
	{
		return ById.TryGetValue(View);
	}
	protected CustomFieldDefinitionView View
	{
		get;
	} = View;
	protected override async IAsyncEnumerable<CustomFieldView> GetValuesAsync()
	{
		CustomFieldSchema Schema = GetSchema();
		foreach (string Code in View.Codes)
		{
			// Each property id is looked up by its (code, id) pair, ids with no definition under
			// this code are dropped, and the rest are keyed by PropertyId.
			ImmutableDictionary<long, CustomFieldDefinition> Customs = View.PropertyIds
				.Select(Id =>
				{
					return View.Resolved.TryGetValue((Code, Id));
				})
				.WhereIsNotNull()
				.ToImmutableDictionary(x => x.PropertyId);
			// Codes with no matching definitions still yield a view, built from an empty
			// dictionary.
			CustomFieldView CustomView = Schema.ToView(Code, Customs);
			yield return CustomView;
		}
	}
}
