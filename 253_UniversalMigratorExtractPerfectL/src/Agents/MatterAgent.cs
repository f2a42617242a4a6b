using System.Collections.Immutable;
using static Framework.Polyfills;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

using Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

/// <summary>
/// Agnt responsible for importing PerfectLaw matters into universal format.
/// This agent allows branching into custom fields.
/// </ummary>
internal class MatterAgent : Agent<Matter, Include_Any>
{
	/// <summary>
	/// Get or init flag controlling whether the Matter core packers should be included to preserve matters.
	/// </ummary>
	public required Include_Matter Include_Matter { protected get; init; }

	/// <summary>
	/// Get or init flag controlling whether the MatterParticipatingUsers mappings should be included to preserve matters.
	/// </ummary>
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	/// <summary>
	/// Get or init flag controlling whether the assign matter to rate class should be included for preserving the matter.
	/// </ummary>
	public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }

	/// <summary>
	/// Get or init flag controlling whether the Matter Custom Fiest Values should be included to preserve matters.
	/// </ummary>
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	/// <summary>
	/// Get or init flag controlling whether the Office Participating Matter packets should be included to preserve matters.
	/// </ummary>
	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

	/// <summary>
	/// Get or init flag controlling whether the MatterCategory packets should be included to preserve client matter categories.
	/// </ummary>
	public required Include_MatterCategory Include_MatterCategory { protected get; init; }

	/// <summary>
	/// Get or init flag controlling whether the MatterCategoryParticipatingMatter packets should be included to preserve matters under categories.
	/// </ummary>
	public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }

	/// <inheritdoc/>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		// Both codes go in untrimmed here, while the display number below trims them. The same
		// MatterId is also the Id of the rate class, category and category membership packets.
		string MatterId = GetMatterId(Input.ClientCode, Input.MatterCode);
		// Custom field values, office links and category membership all name the matter packet as
		// their parent or participant type.
		string PrimaryCustomFieldObjectType = MigrationDbContextTables.MatterPacket;
		string ClientContactId = GetClientContactId(Input.ClientCode);

		// Each section checks its own flag and does not depend on the others. Packets come out in
		// this fixed order: matter, rate class, attorneys, fixed fields, user fields, office,
		// category, membership.
		if (Include_Matter.IsEnabled())
		{
			// Any closed date, whatever its value, marks the matter inactive. Only a null date
			// keeps it active.
			PacketStatus Status = Input.DateClosed is not null
				? PacketStatus.Inactive
				: PacketStatus.Active;

			// Trimming applies only to the display number. A code with padding gives a reference
			// code that differs from the raw codes inside MatterId.
			string ReferenceCode = Storage.MatterPacket.Create_DisplayNumber([Input.ClientCode.Trim(), Input.MatterCode.Trim()]);

			var MatterPacket = new Frame<Storage.MatterPacket>()
			{
				Original =
				{
					Status = Status,
					Id = MatterId,
					ReferenceCode = ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
					Date_Closed = Input.DateClosed,
					Date_Opened = Input.DateOpened,
					ClientContact =
					{
						Id = ClientContactId
					},
					PracticeArea =
					{
						Id = Input.PracticeAreaId
					}
				}
			}.Create();
			yield return MatterPacket;
		}

		if (Include_RateClassAssignedToMatter.IsEnabled())
		{
			var RateClassAssignedToEntityPacket = new Frame<Storage.RateClassAssignedToEntityPacket>()
			{
				Original =
				{
					Id = MatterId,
					RateClass =
					{
						Id = Input.RateClassId ?? default
					},
					AssignedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
				}
			}.CreateIfValid();
			yield return RateClassAssignedToEntityPacket;
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			(string? UserId, string DataType, string Role)[] Relations =
			[
				(Input.InitAttorneyId, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.OriginatingAttorney),
				(Input.AlternateAttorneyId, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.AlternateAttorney),
				(Input.ResponsibleAttorneyId, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
				(Input.BillingAttorneyId, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.BillingAttorney),
			];
			foreach ((string? UserId, string DataType, string Role) Relation in Relations)
			{
				// Combining MatterId with the role keeps the four attorney links distinct per
				// matter. If two roles point to the same user, that still gives two packets.
				Frame<Storage.MatterParticipatingEntityPacket?> MatterParticipatingEntityPacket = new Frame<Storage.MatterParticipatingEntityPacket?>()
				{
					Original =
					{
						Id = Frame.AggregateId(MatterId, Relation.Role),
						Matter =
						{
							Id = MatterId
						},
						Participant =
						{
							Type = Relation.DataType,
							Id = Relation.UserId,
							Role = Relation.Role
						}
					}
				}.CreateIfValid();
				// The CreateIfValid result is yielded as returned for every relation, including
				// those whose user id is null.
				yield return MatterParticipatingEntityPacket;
			}
		}

		// The fixed fields and the user fields below share this flag, so they are always included
		// or left out together.
		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			(string DataType, string CustomField, string? Value)[] StaticCustomFieldValues =
			[
				(MigrationDbContextTables.MatterPacket, Misc1, Input.Misc1),
				(MigrationDbContextTables.MatterPacket, Misc2, Input.Misc2),
				(MigrationDbContextTables.MatterPacket, Misc3, Input.Misc3),
				(MigrationDbContextTables.MatterPacket, Custom_Ledes, Input.Custom_LedesCode),
			];
			foreach ((string DataType, string CustomField, string? Value) in StaticCustomFieldValues)
			{
				// The Id includes Value, so a changed value produces a different packet Id rather
				// than the same Id with a new value.
				Frame<Storage.CustomFieldValuePacket?> CustomFieldValuePacket = new Frame<Storage.CustomFieldValuePacket?>()
				{
					Original =
					{
						Id = Frame.AggregateId(DataType, CustomField, Value, MatterId),
						Value = Value,
						Parent = PolymorphicIds.From(MatterId, DataType),
						CustomFieldDefinition =
						{
							Id = GetStaticCustomFieldId(DataType, CustomField)
						}
					}
				}.CreateIfValid();
				yield return CustomFieldValuePacket;
			}
		}

		// User fields
		if (Include_MatterCustomFieldValue.IsEnabled())
			foreach ((string Name, object Value) in Input.Custom_Field_Values)
			{
				// The Id uses only matter, object type and field name, not the value, so each user
				// field name maps to one stable packet per matter.
				Frame<Storage.CustomFieldValuePacket?> CustomFieldValuePacket = new Frame<Storage.CustomFieldValuePacket?>()
				{
					Original =
					{
						Id = Frame.AggregateId(MatterId, PrimaryCustomFieldObjectType, Name),
						Value = Storage.CustomFieldValuePacket.StringValue(Value),
						Parent = PolymorphicIds.From(MatterId, PrimaryCustomFieldObjectType),
						CustomFieldDefinition =
						{
							Id = GetCustomFieldId(PrimaryCustomFieldObjectType, Name)
						}
					}
				}.CreateIfValid();
				yield return CustomFieldValuePacket;
			}

		if (Include_OfficeParticipatingMatter.IsEnabled())
		{
			// The Id is built from object type and MatterId alone, so each matter has at most one
			// office link.
			var OfficeParticipatingEntityPacket = new Frame<Storage.OfficeParticipatingEntityPacket?>()
			{
				Original =
				{
					Id = Frame.AggregateId(PrimaryCustomFieldObjectType, MatterId),
					Office =
					{
						Id = GetOffficeId(Input.OfficeId)
					},
					Participant =
					{
						Type = PrimaryCustomFieldObjectType,
						Id = MatterId
					}
				}
			}.CreateIfValid();
			yield return OfficeParticipatingEntityPacket;
		}

		if (Include_MatterCategory.IsEnabled())
		{
			// The category reuses MatterId as its own Id, giving one category per matter.
			var MatterCategoryPacket = new Frame<Storage.MatterCategoryPacket?>()
			{
				Original =
				{
					Id = MatterId,
					Subject = MatterCategoryPacketSubject.ForId(MatterId)
				}
			}.CreateIfValid();
			yield return MatterCategoryPacket;
		}

		if (Include_MatterCategoryParticipatingMatter.IsEnabled())
		{
			// This is derived from the same client and matter codes as MatterId, so the membership
			// can point at the category built above.
			string MatterCategoryId = GetMatterCategoryId(Input.ClientCode, Input.MatterCode);
			var MatterCategoryParticipatingEntityPacket = new Frame<Storage.MatterCategoryParticipatingEntityPacket?>()
			{
				Original =
				{
					Id = MatterId,
					MatterCategory =
					{
						Id = MatterCategoryId
					},
					Participant =
					{
						Type = PrimaryCustomFieldObjectType,
						Id = MatterId,
						Kind = MatterCategoryParticipatingEntityPacketKind.Parent
					}
				}
			}.CreateIfValid();
			yield return MatterCategoryParticipatingEntityPacket;
		}
	}
}
