/*
 * Turns one legacy communication record into a lazy stream of migration packets. These are the
 * communication itself, its link to a matter, its To and From users, and either email-address or
 * phone-number participants. Each packet kind is produced only when its required include flag is
 * enabled. The flags are set once through init. Every packet is keyed from the id built from the
 * record's Id and carries the same created and updated audit values. Nothing runs until the caller
 * enumerates the result.
 */
namespace UniversalMigrator.Extract.PeldaRix.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Immutable;

internal class CommunicationAgent
	: Agent<Communication, Include_Any>
{
	#region Flag Options

	/// <summary>
	/// Each flag is assigned at construction and can only be read by this class or its subclasses.
	/// </summary>
	public required Include_Communication Include_Communication
		{ protected get; init; }

	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter
		{ protected get; init; }

	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser
		{ protected get; init; }

	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress
		{ protected get; init; }

	public required Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber
		{ protected get; init; }

	#endregion

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(
		Communication Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetCommunicationId(Input.Id);
		// Company and name become a single sender label: blank parts are dropped and duplicates
		// removed, so company "Acme" and name "Acme" yield just "Acme" before JoinDash. The label
		// is shared by the email and phone From packets.
		var From = new[] { Input.FromCompany, Input.FromName }
			.WhereIsNotNullOrEmpty().Distinct().JoinDash();

		if (Include_Communication.IsEnabled() is true) {
			// Message records map to VoiceMail rather than a text kind. Any kind not listed falls
			// through to Unknown.
			var Kind = Input.Kind switch
			{
				CommunicationKind.Phone => CommunicationPacketKind.PhoneCall,
				CommunicationKind.Message => CommunicationPacketKind.VoiceMail,
				CommunicationKind.Email => CommunicationPacketKind.Email,
				_ => CommunicationPacketKind.Unknown
			};

			// Up to three body fragments are kept: blank ones are dropped and identical ones
			// collapsed, then the rest are joined with JoinLine.
			var BodyText = new[] { Input.BodyText_1, Input.BodyText_2, Input.BodyText_3 }
				.WhereIsNotBlank().Distinct().JoinLine();

			// The main packet is built with Create, while every other packet in this method uses
			// CreateIfValid.
			yield return new Frame<CommunicationPacket>() {
				Original = {
					Id = Id,
					Kind = Kind,
					Subject = Input.Subject,
					Body = { Text = BodyText },
					ConversationId = $"{Input.ConversationId}",
					Date = { From = Input.Date_Sent.WithTimeZone(TargetTimeZone.Value) },
					Created = {
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
					},
					Updated = {
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
					}
				}
			}.Create();
		}

		if (Include_CommunicationRelatedMatter.IsEnabled() is true) {
			// The link packet reuses the communication Id as its own, so each record yields at
			// most one matter link. The matter id is turned into text by interpolation.
			yield return new Frame<CommunicationRelatedEntityPacket>() {
				Original = {
					Id = Id,
					Communication = { Id = Id },
					RelatedTo = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
					Created = {
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
					},
					Updated = {
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
					}
				}
			}.CreateIfValid();
		}

		if (Include_CommunicationParticipatingUser.IsEnabled() is true) {
			// Both roles are always emitted, even when a user id is null. A null id interpolates
			// to an empty string.
			var Values = new (CommunicationParticipatingPacketRole Role, long? UserId)[] {
				(CommunicationParticipatingPacketRole.To, Input.To_User_Id),
				(CommunicationParticipatingPacketRole.From, Input.From_User_Id),
			};

			for(var I = 0; I < Values.Length; I++) {
				var (Role, UserId) = Values[I];
				// The id combines the communication id, the role name and the user id. The same
				// user as both To and From therefore still gets two distinct ids.
				yield return new Frame<CommunicationParticipatingEntityPacket>() {
					Original = {
						Id = Frame.AggregateId(Id, $"{Role}", $"{UserId}"),
						Role = Role,
						Communication = { Id = Id },
						Participant = {
							Type = MigrationDbContextTables.UserPacket,
							Id = $"{UserId}"
						},
						Created = {
							At = GetCreatedAt(Input),
							By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
						},
						Updated = {
							At = GetUpdatedAt(Input),
							By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
						}
					}
				}.CreateIfValid();
			}
		}

		if (Include_CommunicationParticipatingEmailAddress.IsEnabled() is true &&
			Input.Kind is CommunicationKind.Email) {

			// Each entry in ToNames yields its own To packet, keyed by communication id plus name.
			// Repeated names therefore repeat an id.
			foreach (var item in Input.ToNames) {
				var Name = item;
				yield return new Frame<CommunicationParticipatingEmailAddressPacket>() {
					Original = {
						Id = Frame.AggregateId(Id, Name),
						Role = CommunicationParticipatingPacketRole.To,
						Communication = { Id = Id },
						Participant = {
							Name = Name
						},
						Created = {
							At = GetCreatedAt(Input),
							By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
						},
						Updated = {
							At = GetUpdatedAt(Input),
							By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
						}
					}
				}.CreateIfValid();
			}
		}

		// The email From packet and the phone From packet below share AggregateId(Id), but they
		// test opposite Kind conditions, so at most one of them is emitted per record.
		if (Include_CommunicationParticipatingEmailAddress.IsEnabled() is true &&
			Input.Kind is CommunicationKind.Email) {
			yield return new Frame<CommunicationParticipatingEmailAddressPacket>() {
				Original = {
					Id = Frame.AggregateId(Id),
					Role = CommunicationParticipatingPacketRole.From,
					Communication = { Id = Id },
					Participant = {
						Name = From
					},
					Created = {
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
					},
					Updated = {
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
					}
				}
			}.CreateIfValid();
		}

		// Every non-email kind, including Unknown, takes this phone path. The sender label is
		// stored alongside the number.
		if (Include_CommunicationParticipatingPhoneNumber.IsEnabled() is true &&
			Input.Kind is not CommunicationKind.Email) {
			yield return new Frame<CommunicationParticipatingPhoneNumberPacket>() {
				Original = {
					Id = Frame.AggregateId(Id),
					Role = CommunicationParticipatingPacketRole.From,
					Communication = { Id = Id },
					Participant = {
						PhoneNumber = Input.PhoneNumber,
						Name = From
					},
					Created = {
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
					},
					Updated = {
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
					}
				}
			}.CreateIfValid();
		}
	}
}
