/*
 * Turns cached Lawmatics email and phone records that belong to contacts into email and phone
 * packet frames. Each agent's GetItemsAsync reads only the Contacts bucket of its injected address
 * cache. ConvertItemAsync then builds and yields one frame per record, with the raw JSON
 * serialized alongside. When the matching include setting is disabled, ConvertItemAsync yields
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Extensions;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Extensions;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class ContactEmailAddressAgent
	: Agent< EmailAddressJson, Include_Any > {
	/// <summary>
	/// Gates conversion: items are still enumerated from the cache when this is disabled, but they
	/// produce no output.
	/// </summary>
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required UniversalMigrator.Common.Lawmatics.Agents.EmailAddressApiCache Addresses { protected get; init; }

	protected override async IAsyncEnumerable< object > ConvertItemAsync( EmailAddressJson Input, QueryExtractorInputContext InputContext ) {
		if ( this.Include_ContactEmailAddress.IsEnabled() ) {
			// The label is the only input to both location and primary flag, and it is also kept
			// as Subject.
			AddressPacketLocation location = AddressPacketLocations.Parse( Input.Attributes?.Label );
			bool is_primary = AddressPacketLocations.IsPrimary( Input.Attributes?.Label );
			( string parent_type, string parent_id ) = GetParentId( Input.Relationships?.Informationable );
			// A missing label or info throws NotSupportedException while this frame is built, so
			// the failure surfaces during enumeration rather than yielding a partial packet.
			Frame< EmailAddressPacket > output = new Frame< EmailAddressPacket > {
				Original = {
					Id = GetId( Input ),
					Subject = Input.Attributes?.Label ?? throw new NotSupportedException(),
					Location = location,
					IsPrimary = is_primary,
					Value = Input.Attributes?.Info ?? throw new NotSupportedException(),
					Parent = PolymorphicIds.From( parent_type, parent_id )
					},
				Source = {
					Content = Serialize( Input ),
					View_Url = this.GetViewUri( Input )
					}
				}.WithMeta( Input );
			yield return output.Create();
			}
		}
	/// <summary>
	/// Records cached under any other parent type are never returned by this agent.
	/// </summary>
	protected override IAsyncEnumerable< EmailAddressJson > GetItemsAsync( CancellationToken Token )
		=> this.Addresses.By_ParentType.SafeGetValue( JsonType.Contacts ).ToAsyncEnumerable();
	}

internal class ContactPhoneAddressAgent
	: Agent< PhoneAddressJson, Include_Any > {
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required UniversalMigrator.Common.Lawmatics.Agents.PhoneAddressApiCache Addresses { protected get; init; }

	protected override async IAsyncEnumerable< object > ConvertItemAsync( PhoneAddressJson Input, QueryExtractorInputContext InputContext ) {
		if ( this.Include_ContactPhoneNumber.IsEnabled() ) {
			AddressPacketLocation location = AddressPacketLocations.Parse( Input.Attributes?.Label );
			// Phone kind is parsed from the same label as the location, so one label string sets
			// kind, location and primary together.
			PhoneAddressPacketKind kind = PhoneAddressPacketKinds.Parse( Input.Attributes?.Label );
			bool is_primary = AddressPacketLocations.IsPrimary( Input.Attributes?.Label );
			( string parent_type, string parent_id ) = GetParentId( Input.Relationships?.Informationable );
			Frame< PhoneAddressPacket > output = new Frame< PhoneAddressPacket > {
				Original = {
					Id = GetId( Input ),
					Kind = kind,
					Subject = Input.Attributes?.Label ?? throw new NotSupportedException(),
					Location = location,
					IsPrimary = is_primary,
					PhoneNumber = Input.Attributes?.Info ?? throw new NotSupportedException(),
					Parent = PolymorphicIds.From( parent_type, parent_id )
					},
				Source = {
					Content = Serialize( Input ),
					View_Url = this.GetViewUri( Input )
					}
				}.WithMeta( Input );
			yield return output.Create();
			}
		}
	/// <summary>
	/// Reads the Contacts bucket of the phone cache, the same way the email agent reads its own
	/// cache.
	/// </summary>
	protected override IAsyncEnumerable< PhoneAddressJson > GetItemsAsync( CancellationToken Token )
		=> this.Addresses.By_ParentType.SafeGetValue( JsonType.Contacts ).ToAsyncEnumerable();
	}
