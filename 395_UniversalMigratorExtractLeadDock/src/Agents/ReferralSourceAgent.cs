/*
 * Converts each cached referral source record into a contact packet plus child email, postal
 * address, phone and note packets, each emitted only when its own include switch is enabled.
 * GetItemsAsync streams records straight from the cache, and ConvertItemAsync yields frames in a
 * fixed order: contact, email, postal, phone, then note. Every child takes its Parent from the
 * referral source id paired with the contact packet table, so children point at that contact
 * whether or not the contact frame itself was emitted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.Models;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.IO;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.LeadDocket.Agents;
using static ContactExtractions;

class ReferralSourceAgent : Agent<ReferralSourceJson, Include_Any>
{
	public required Include_Contact Include_Contact
		{ protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress
		{ protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress
		{ protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber
		{ protected get; init; }
	public required Include_ContactNote Include_ContactNote
		{ protected get; init; }
	public required ReferralSourceApiCache Cache
		{ protected get; init; }
	
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ReferralSourceJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		// Every packet id below derives from this value, either used bare (contact, note) or
		// combined with a per-kind local part through Frame.AggregateId.
		var ReferralSourceId = GetReferralSourceId(Input.Id);
		
		// Table identity paired with the id to build each child's polymorphic Parent reference.
		var ContactKind = MigrationDbContextTables.ContactPacket;
		
		if (IsEnabled(Include_Contact))
		{
			var Kind = ContactPacketKind.Person;
			var FullName = Input.Name ?? nu;
			
			// Only the contact frame carries Source content, the serialized input and a view link,
			// and it is built with Create, whereas each child frame goes through CreateIfValid.
			var ContactFrame = new Frame<ContactPacket>
			{
				Original={
					Id = ReferralSourceId,
					Kind = Kind,
					ReferenceCode = Input.Code ?? nu,
					FullName = FullName,
				},
				
				Source={
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input),
				},
			}
			.Create();
			
			yield return ContactFrame;
		}
		
		
		if (IsEnabled(Include_ContactEmailAddress))
		{
			// A one-entry tuple array, so this loop runs exactly once with display order 1 and the
			// Work location; another entry would need its own local part and order.
			foreach (var (EmailAddressLocalPartId, EmailAddress, Location, I) in ((string Id, string? Value, AddressPacketLocation Location, int Index)[])[
				(EmailAddressId, Input.Email, AddressPacketLocation.Work, 1),
			])
			{
				var EmailFrame = new Frame<EmailAddressPacket>
				{
					Original={
						Id = Frame.AggregateId(ReferralSourceId, EmailAddressLocalPartId),
						DisplayOrder = I,
						Location = Location,
						Value = EmailAddress ?? nu,
						
						Parent = PolymorphicIds.From(ReferralSourceId, ContactKind),
					},
				}
				.CreateIfValid();
				
				yield return EmailFrame;
			}
		}
		
		
		if (IsEnabled(Include_ContactPostalAddress))
		{
			foreach (var (PostalAddressLocalPartId, StreetAddress1, StreetAddress2, City, Region, PostalCode, Location, I) in ((string Id, string? StreetAddress1, string? StreetAddress2, string? City, string? Region, string? PostalCode, AddressPacketLocation Location, int Index)[])[
				(PostalAddressId, Input.Address1, Input.Address2, Input.City, Input.State, Input.Zip, AddressPacketLocation.Work, 1),
			])
			{
				// Both street lines are passed together through WithStreets rather than set in
				// Original, each falling back to nu when absent.
				var PostalFrame = new Frame<PostalAddressPacket>
				{
					Original={
						Id = Frame.AggregateId(ReferralSourceId, PostalAddressLocalPartId),
						DisplayOrder = I,
						Location = Location,
						City = City ?? nu,
						Region = Region ?? nu,
						PostalCode = PostalCode ?? nu,
						
						Parent = PolymorphicIds.From(ReferralSourceId, ContactKind),
					},
				}
				.WithStreets([StreetAddress1 ?? nu, StreetAddress2 ?? nu])
				.CreateIfValid();
				
				yield return PostalFrame;
			}
		}
		
		
		if (IsEnabled(Include_ContactPhoneNumber))
		{
			foreach (var (PhoneAddressLocalPartId, PhoneNumber, Location, Kind, I) in ((string Id, string? Value, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int Index)[])[
				(PhoneAddressId, Input.PhoneNumber, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
			])
			{
				var PhoneFrame = new Frame<PhoneAddressPacket>
				{
					Original={
						Id = Frame.AggregateId(ReferralSourceId, PhoneAddressLocalPartId),
						DisplayOrder = I,
						Kind = Kind,
						Location = Location,
						PhoneNumber = PhoneNumber ?? nu,
						
						Parent = PolymorphicIds.From(ReferralSourceId, ContactKind),
					},
				}
				.CreateIfValid();
				
				yield return PhoneFrame;
			}
		}
		
		
		if (IsEnabled(Include_ContactNote))
		{
			// The note reuses the bare referral source id, the same value as the contact id, and
			// carries the Notes text as its Subject.
			var NoteFrame = new Frame<NotePacket>
			{
				Original={
					Id = ReferralSourceId,
					Subject = Input.Notes ?? nu,
					
					Parent = PolymorphicIds.From(ReferralSourceId, ContactKind),
				},
			}
			.CreateIfValid();
			
			yield return NoteFrame;
		}
	}
	
	/// <summary>
	/// Records come straight from the cache, so the token is not consulted here.
	/// </summary>
	protected override IAsyncEnumerable<ReferralSourceJson> GetItemsAsync(CancellationToken Token) => this.Cache;
}
