/*
 * Turns a contact packet into an entry in the library's client custom list. When the packet has no
 * result id yet, merge looks for an existing entry whose id equals the reference code, and create
 * adds one if none was found. When the packet already has a result id, that entry's description is
 * updated instead. The two flags are set at construction and also govern concurrency.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IManageWork.Agents
{

	/// <summary>
	/// Represents the <see cref="ContactAgent" />, which is an <see cref="IAgent" />
	/// injector.
	/// </summary>
	/// <seealso cref="Agent{Packet, Item, TOptions}" />
	/// <seealso cref="Include_Contact" />
	/// <seealso cref="ContactPacket" />
	internal class ContactAgent : Agent<ContactPacket, CustomJson, Include_Contact>
	{

		/// <summary>
		/// Gets the <see cref="Merge_Contacts" />.
		/// </summary>
		public required Merge_Contacts ShouldMerge
		{
			protected get;
			init;
		}

		/// <summary>
		/// Gets the <see cref="Create_Contacts" />.
		/// </summary>
		public required Create_Contacts ShouldCreate
		{
			protected get;
			init;
		}

		/// <inheritdoc />
		protected override int Maximum_Concurrent_Groups()
		{
			// Starts from the base group limit and only lowers it, never raises it.
			var value = base.Maximum_Concurrent_Groups();

			if(ShouldMerge.IsEnabled(false))
			{
				// With merging on, groups do not run in parallel, so list lookups and the adds
				// that follow them are not interleaved across groups.
				value = AgentConcurrency.None;
			}

			return value;
		}

		/// <inheritdoc />
		protected override async Task<CustomJson> InjectItemAsync(

			Frame<ContactPacket> Input,

			AgentContext Context)
		{
			CustomJson? result = null;

			var ReferenceCode = GetSafeReferenceCode(Input.Final.ReferenceCode);

			// The blank-id branch and the update branch below both test the packet's id, which
			// this method never changes, so only one of them runs for a given packet.
			if(Input.Result.Id.IsBlank())
			{
				Context.Logger.LogFlag(ShouldMerge);

				if(ShouldMerge.IsEnabled(false) && result == null)
				{
					// A blank reference code fails here, before any API call, but only when
					// merging is on.
					if(ReferenceCode.IsBlank())

						throw FrameExceptions
							.InvalidValue(ReferenceCode, $@"{Input.Final.FullName_Computed()} has an invalid collection path.{Environment.NewLine}The value of ""property"" was invalid.");

					// Fetches the whole client list and filters it locally with exact string
					// equality, and the first match wins.
					result = (await Context.ApiClient.Custom
						.List(Context.User.Customer_Id!, Context.Library.Id, CustomFieldDefinitions.Client)
						.ToListAsync(Context.Token)
						.DefaultAwait())
						.Where(x => x.Id.AsText().Equals(ReferenceCode))
						.FirstOrDefault();
				}

				Context.Logger.LogFlag(ShouldCreate);

				// This add only runs when merging found nothing or was off, so an existing match
				// is reused rather than duplicated.
				if(ShouldCreate.IsEnabled(false) && result == null)
				{
					var command = new AddCustomCommand
					{
						Id = ReferenceCode,

						Description = Input.Final.FullName_Computed(),

						Hipaa = false,

						Enabled = true
					};

					result = await Context.ApiClient.Custom
						.AddAsync(Context.User.Customer_Id!, Context.Library.Id, CustomFieldDefinitions.Client, command)
						.DefaultAwait();
				}
			}

			if(Input.Result.Id.IsNotBlank())
			{
				var command = new AddCustomCommand
				{
					Id = Input.Result.Id,

					Description = Input.Final.FullName_Computed(),

					Hipaa = false,

					Enabled = true
				};

				// The update reuses the stored id and rewrites only the description, keeping the
				// entry enabled and non-HIPAA.
				result = await Context.ApiClient.Custom
					.UpdateAsync(Context.User.Customer_Id!, Context.Library.Id, CustomFieldDefinitions.Client, command)
					.DefaultAwait();
			}

			// When the id is blank and neither flag is on, result is still null here and is
			// returned as is.
			return result!;
		}
	}
}
