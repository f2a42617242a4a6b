/*
 * Turns each cached user CSV row into a UserPacket frame and hands the frames on unchanged.
 * ExtractData is a lazy iterator over Cache.Values, wrapped as an async sequence, so rows are read
 * only as the sequence is consumed. The full name is split into first, middle and last name parts.
 * The remaining fields are copied straight across. The options record enables the agent and takes
 * an optional column parser from the engine configuration.
 */
using System;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
	internal class UserAgent : Agent<Frame, UserAgentOptions>
	{
		public required UserCsvCache	Cache { protected get; init; } = null!;

		protected override async IAsyncEnumerable<Object> ConvertItemAsync(Frame Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
		{
			yield return Input;
		}

		protected override IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
		{
			return ExtractData().ToAsyncEnumerable();
		}

		protected IEnumerable<Frame> ExtractData()
		{
			foreach (var Src in Cache.Values)
			{
				var FullName	= Src.User_FullName;
				String? FirstName = null, MiddleName = null, Surname = null;
				// ParseName fills the three name parts from the single full name. The full name
				// itself is also kept on the packet.
				UserPacket.ParseName(FullName, out FirstName, out MiddleName, out Surname);

				var Out	= new Frame<UserPacket>();

				Out.Original.Status				= Src.User_Status;
				// The id is derived through GetUserId, while ReferenceCode keeps the untouched
				// source id, so both forms are kept on the packet.
				Out.Original.Id					= GetUserId(Src.User_Id);
				Out.Original.ReferenceCode		= Src.User_Id;
				Out.Original.FullName			= FullName;
				Out.Original.FirstName			= FirstName;
				Out.Original.MiddleName			= MiddleName;
				Out.Original.LastName			= Surname;
				Out.Original.UserName			= Src.User_UserName;
				Out.Original.Email				= Src.User_Email;

				yield return Out.Create();
			}
		}

	}

	internal record UserAgentOptions : AgentOptions
	{
		public UserCsvColumnParser?	Mapper
		{
			get;
			init;
		}

		public UserAgentOptions() {}

		public UserAgentOptions(MigrationEngineOptions Options) : this()
		{
			Enabled				= Options.Include_User;

			// Mapper stays null when no user configuration is supplied, because the
			// null-conditional call is then skipped.
			Mapper				= Options.Include_User_Config?.GetParser();
		}
	}

}
