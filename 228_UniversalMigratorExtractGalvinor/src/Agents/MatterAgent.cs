/*
 * Turns each legacy matter row into a stream of migration packets: the matter itself,
 * participations of users and offices, and custom field values. Each of the four groups is emitted
 * only when its include switch is enabled. Six default-flag checks on the custom field definition
 * cache decide, per field, whether it becomes a link or a custom field value, so responsible
 * attorney, billing attorney, department and location each appear in at most one of those two
 * forms. Every packet carries the matter id from GetMatterId, which ties the whole group back to
 * the matter packet.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

internal class MatterAgent : Agent<Matters, Include_Any>
{
	/// <summary>
	/// Each include switch gates one output group on its own, so turning one off removes only that
	/// group's packets.
	/// </summary>
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required CustomFieldDefinitionCache_Default Configs { protected get; init; }
	public required ClientCache_ByReferenceCode Clients { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matters Input, QueryExtractorInputContext InputContext)
	{
		// This id becomes the matter packet's Id, the prefix of every participation id, and the
		// parent of every custom field value.
		string id = GetMatterId(Input.Id);
		// The matter table name serves as the participant type in office links and as the
		// container for department, location and custom field definition lookups.
		string containerId = MigrationDbContextTables.MatterPacket;

		// When Configs.Value is null, the `is true` test makes every flag false, so all six fields
		// go to custom field values and no practice area, attorney or office link is produced.
		var isMatterType = Configs.Value?.IsMatterTypeDefault() is true;
		var isLocation = Configs.Value?.IsLocationDefault() is true;
		var isRespAtty = Configs.Value?.IsRespAttyDefault() is true;
		var isBillingAtty = Configs.Value?.IsBillingAttyDefault() is true;
		var isMatterGroup = Configs.Value?.IsMatterGroupDefault() is true;
		var isDepartment = Configs.Value?.IsDepartmentDefault() is true;


		if (Include_Matter.IsEnabled())
		{
			// The client reference code is asserted non-null here and again when the matter
			// reference code is built below.
			var clientId = GetClientIdByReferenceCode(Input.ClientReferenceCode!, Clients);
			// When matter type is not the default, no practice area is linked. The matter type
			// is then written as a custom field value below.
			var practiceAreaId = isMatterType ? GetPracticeAreaId(Input.Custom_Matter_MatterType!) : string.Empty;
			// An active matter gets PacketStatus.None and an inactive one gets Closed, whether or
			// not DateClosed is set.
			var status = Input.IsActive ? PacketStatus.None : PacketStatus.Closed;
			var referenceCode = GetMatterReferenceCode(Input.ClientReferenceCode!, Input.MatterReferenceCode!);

			var converted = new Frame<MatterPacket>()
			{
				Original =
				{
					Status = status,
					Id = id,
					ReferenceCode = referenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
					Date_Closed = Input.DateClosed.WithTimeZone(TargetTimeZone.Value),
					Date_Opened = Input.DateOpened.WithTimeZone(TargetTimeZone.Value),

					ClientContact = { Id = clientId },
					PracticeArea = { Id = practiceAreaId },
				}
			}.Create();

			yield return converted;
		}

		// Both attorney ids are resolved before filtering, even the one whose flag skips it.
		if (Include_MatterParticipatingUser.IsEnabled())
		{
			(bool condition, string? targetId, string kind)[] maps =
			[
				(isRespAtty,    GetResponsibleAttorneyId(Input.Custom_Matter_ResponsibleAttorney),  CustomFieldDefinitionPacketNames.ResponsibleAttorney),
				(isBillingAtty, GetBillingAttorneyId(Input.Custom_Matter_BillingAttorney),           CustomFieldDefinitionPacketNames.BillingAttorney),
			];
			// For example, with isRespAtty true and isBillingAtty false, one packet is produced:
			// the id is PrefixId(matter id, attorney id) and Kind is ResponsibleAttorney.
			foreach (var (condition, targetId, kind) in maps)
			{
				if (!condition)
					continue;

				var converted = new Frame<MatterParticipatingEntityPacket>()
				{
					Original =
					{
						Id = Frame.PrefixId(id, targetId),
						Matter = { Id = id },
						Participant = { Type = MigrationDbContextTables.UserPacket, Id = targetId, Kind = kind },
					}
				}.CreateIfValid();

				yield return converted;
			}
		}

		// Each office link requires its own flag. Department and location are linked
		// independently of each other.
		if (Include_OfficeParticipatingMatter.IsEnabled())
		{
			(bool condition, string? targetId)[] maps =
			[
				(isDepartment,		GetDepartmentId(containerId, Input.Custom_Matter_Department)),
				(isLocation,		GetLocationId(containerId, Input.Custom_Matter_Location)),
			];
			// Unlike user participations, the matter is the participant here and the office is the
			// target, so Participant.Type is the matter table.
			foreach (var (condition, targetId) in maps)
			{
				if (!condition)
					continue;

				var converted = new Frame<OfficeParticipatingEntityPacket>()
				{
					Original =
					{
						Id = Frame.PrefixId(id, targetId),
						Office = { Id = targetId },
						Participant = { Type = containerId, Id = id },
					}
				}.CreateIfValid();

				yield return converted;
			}
		}

		// The first six entries negate the same flags used above, so each of those fields is
		// written here only when it was not emitted as a link or practice area; the remaining
		// entries are always written.
		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			(bool condition, string? value, string customFieldDefinitionId)[] uniqueMaps =
			[
				(!isRespAtty,                GetResponsibleAttorneyId(                             Input.Custom_Matter_ResponsibleAttorney),  CustomizableFields.RespAtty.Column),
				(!isBillingAtty,             GetBillingAttorneyId(                                 Input.Custom_Matter_BillingAttorney),      CustomizableFields.BillingAtty.Column),
				(!isMatterType,              GetMatterTypeId(                                      Input.Custom_Matter_MatterType),           CustomizableFields.MatterType.Column),
				(!isMatterGroup,             GetMatterGroupId(                                     Input.Custom_Matter_MatterGroup),          CustomizableFields.MatterGroup.Column),
				(!isDepartment,              GetDepartmentId(                 containerId,         Input.Custom_Matter_Department),           CustomizableFields.Department.Column),
				(!isLocation,                GetLocationId(                   containerId,         Input.Custom_Matter_Location),             CustomizableFields.Location.Column),

				(true,                       Input.Custom_Matter_Matter_Title,                     CustomizableFields.MatterTitle.Column),
				(true,                       Input.Custom_Matter_Line2,                            CustomizableFields.Line2.Column),
				(true,                       Input.Custom_Matter_Line3,                            CustomizableFields.Line3.Column),
				(true,                       Input.Custom_Matter_Line4,                            CustomizableFields.Line4.Column),
				(true,                       Input.Custom_Matter_Line5,                            CustomizableFields.Line5.Column),

				(true, CustomFieldValuePacket.StringValue(  Input.Custom_Matter_ThresholdDays),                                                                      Custom_Matter_ThresholdDays),
				(true, CustomFieldValuePacket.StringValue(  Input.Custom_Matter_RateSchedule),                                                                       Custom_Matter_RateSchedule),
				(true, CustomFieldValuePacket.StringValue(  Input.Custom_Matter_NextBillDate.WithTimeZone(TargetTimeZone.Value)),                                    Custom_Matter_NextBillDate),
				(true, CustomFieldValuePacket.StringValue(  Input.Custom_Matter_BillingInterval),                                                                    Custom_Matter_BillingInterval),
				(true, CustomFieldValuePacket.StringValue(  Input.Custom_Matter_RateOrAmount),                                                                       Custom_Matter_RateOrAmount),
				(true, CustomFieldValuePacket.StringValue(  Input.Custom_Matter_PromptPaymentDiscountPercent),                                                       Custom_Matter_PromptPaymentDiscountPercent),
				(true, CustomFieldValuePacket.StringValue(  Input.Custom_Matter_TaxCeiling),                                                                         Custom_Matter_TaxCeiling),
				(true, CustomFieldValuePacket.StringValue(  Input.Custom_Matter_CaseRate),                                                                           Custom_Matter_CaseRate),
			];
			// Values after the title and line fields are converted to strings by StringValue; the
			// next bill date is shifted to the target time zone before conversion.
			foreach (var (condition, value, customFieldDefinitionId) in uniqueMaps)
			{
				if (!condition)
					continue;

				// The column or field name is mapped to a definition id scoped to the matter
				// container.
				var customFieldDefinitionId2 = GetCustomFieldDefinitionId(containerId, customFieldDefinitionId);

				var converted = new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(id, customFieldDefinitionId2),
						Value = value,
						Parent = PolymorphicIds.From(id, containerId),
						CustomFieldDefinition = { Id = customFieldDefinitionId2 },
					}
				}.CreateIfValid();

				yield return converted;
			}
		}
	}
}
