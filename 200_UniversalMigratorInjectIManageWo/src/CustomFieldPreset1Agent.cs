/*
 * Creates a custom-field value in the target library for each custom field preset frame, attaching
 * it to the field that the preset's definition was migrated to. The preset's definition must
 * already have a mapped result in CustomFields, whose numeric field id decides where the value is
 * added. Groups are processed one at a time, and the base filtering is left unchanged.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Linq.Expressions;
using System.ComponentModel;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extensions;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Agents.IManageWork;
using UniversalMigrator.Common.IManageWork.Extensions;
using UniversalMigrator.Connectivity.IManageWork.Extensions;
using UniversalMigrator.Common.IManageWork.Models;
using UniversalMigrator.Connectivity.Extensions;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Inject.IManageWork;
using Inject.IManageWorkCore.Interfaces;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal class CustomFieldPreset1Agent : Agent<UniversalMigrator.Storage.CustomFieldPresetPacket, UniversalMigrator.Connectivity.IManageWork.CustomJson, UniversalMigrator.Agents.Include_Any>
{
    public required UniversalMigrator.Agents.Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required UniversalMigrator.Agents.Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }
    public required UniversalMigrator.Agents.Include_DocumentFileVersionCustomFieldPreset Include_DocumentFileVersionCustomFieldPreset { protected get; init; }
    public required Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResultId> CustomFields
    { protected get; init; }
	protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;
	protected override IQueryable<Frame<CustomFieldPresetPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldPresetPacket>> DbSet)
	{
		return base.ActionPlanBuilder_ApplyFilter(DbSet);
	}
	protected override async Task<CustomJson> InjectItemAsync(Frame<CustomFieldPresetPacket> Input, AgentContext Context)
    {
		CustomJson Result = null;
		// A blank reference code stops the item here, since the sanitized code becomes the new
		// value's Id.
		StorageAccess.AssertIfBlank(Input, Input.Final.ReferenceCode, x=>x.Final.ReferenceCode);
		string LibraryId = Context.Library.Id;
		string ReferenceCode = GetSafeReferenceCode(Input.Final.ReferenceCode);
		string Subject = Input.Final.Subject_Computed();

		// Looks up the mapped result for the preset's definition by its id. Its Custom member
		// holds the numeric id of the target custom field and may be null.
		int? CustomField_Id = StorageAccess.GetOrThrow(Input, CustomFields, x=>x.Final.CustomFieldDefinition.Id, x=>x.Final.CustomFieldDefinition.Id).Custom;

		if (CustomField_Id != null)
		{
			int customFieldId = CustomField_Id.Value;

			// The sanitized reference code becomes the value's Id and the computed subject its
			// description. Values are created enabled and without the HIPAA flag.
			var body = new AddCustomCommand()
			{
				Id = ReferenceCode,
				Description = Subject,
				Hipaa = false,
				Enabled = true
			};
			// The customer id from the context user and the library id scope the call. The API
			// response becomes the frame's result.
			Result = await Context.ApiClient.Custom.AddAsync(Context.User.Customer_Id, LibraryId, customFieldId, body);
        }
        else
		{
			// A definition result with no numeric field id cannot receive values, so the item
			// fails instead of returning null.
			throw new InvalidOperationException("The value is null, but may not be when dealing with enumerables.");
		}

		return Result;
    }
}
