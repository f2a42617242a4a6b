using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides api access for tags.
	/// </summary>
	public class TagEndpoint : Endpoint<TagJson>
	{
		/// <inheritdoc/>
		protected override string UriFragment()
		{
			return "tags";
		}

		/// <summary>
		/// Associates a tag to another entity whereby database ids are passed.
		/// </summary>
		/// <param name="ParentId">Internal database id of the entity.</param>
		/// <param name="ParentType">Json type of the entity.</param>
		/// <param name="Tag">Uppercased tag name to be associated.</param>
		/// <param name="Token">Cancellation token.</param>
		/// <returns></returns>
		public Task AttachAsync(string ParentId, JsonType ParentType, string Tag, CancellationToken Token = default)
		{
			// Wraps the single tag in an array without copying it, so both overloads send the same
			// command shape.
			return AttachAsync(ParentId, ParentType, ImmutableCollectionsMarshal.AsImmutableArray([Tag]), Token);
		}

		/// <summary>
		/// Associates multiple tags to another entity whereby database ids are passed.
		/// </summary>
		/// <param name="ParentId">Internal database id of the entity.</param>
		/// <param name="ParentType">Json type of the entity.</param>
		/// <param name="Tags">Collection of uppercased tag names to be associated.</param>
		/// <param name="Token">Cancellation token.</param>
		/// <returns></returns>
		public Task AttachAsync(string ParentId, JsonType ParentType, ImmutableArray<string> Tags, CancellationToken Token = default)
		{
			// Throws NotImplementedException before any request is sent when the parent type has
			// no mapped id field.
			var Command = CreateCommand(ParentId, ParentType, Tags);

			// Tag association lives under settings rather than under the tags resource path.
			var Fragment = "/settings/tags/attach";
			return InvokeAsync(Fragment, Command, Token);
		}

		/// <summary>
		/// Removes a created association between a tag and another entity.
		/// </summary>
		/// <param name="ParentId">Internal database id of the entity.</param>
		/// <param name="ParentType">Json type of the entity.</param>
		/// <param name="Tag">Uppercased tag name to be removed.</param>
		/// <param name="Token">Cancellation token.</param>
		/// <returns></returns>
		public Task DetatchAsync(string ParentId, JsonType ParentType, string Tag, CancellationToken Token = default)
		{
			// The single tag becomes a one element array so detach shares the multi tag path.
			return DetatchAsync(ParentId, ParentType, [Tag], Token);
		}

		/// <summary>
		/// Removes created associations between tags and another entity.
		/// </summary>
		/// <param name="ParentId">Internal database id of the entity.</param>
		/// <param name="ParentType">Json type of the entity.</param>
		/// <param name="Tags">Collection of uppercased tag names to be removed.</param>
		/// <param name="Token">Cancellation token.</param>
		/// <returns></returns>
		public Task DetatchAsync(string ParentId, JsonType ParentType, ImmutableArray<string> Tags, CancellationToken Token = default)
		{
			var Command = CreateCommand(ParentId, ParentType, Tags);

			// Same command body as attach; only the path decides whether tags are added or
			// removed.
			var Fragment = "/settings/tags/detach";
			return InvokeAsync(Fragment, Command, Token);
		}

		/// <summary>
		/// Creates a command using new Lawmatics property names to suit a differential entity passed.
		/// </summary>
		/// <param name="ParentId">Internal database id of the entity.</param>
		/// <param name="ParentType">Json type of the entity.</param>
		/// <param name="Tags">Collection of tags to be utilised.</param>
		/// <returns></returns>
		protected TagAssociationCommand CreateCommand(string ParentId, JsonType ParentType, ImmutableArray<string> Tags)
		{
			// Exactly one parent id field is set below; the others stay unset in the command.
			var Command = new TagAssociationCommand()
			{
				Tags = Tags
			};

			//Lawmatics is picky.

			if (ParentType == JsonType.Contact)
				Command = Command with { Contact_Id = ParentId };
			else if (ParentType == JsonType.Company)
				Command = Command with { Company_Id = ParentId };
			else if (ParentType == JsonType.Prospect)
				Command = Command with { Matter_Id = ParentId };
			else if (ParentType == JsonType.Task)
				Command = Command with { Task_Id = ParentId };
			else throw new NotImplementedException($"We haven't mapped {ParentType} to its correct field yet. You will need to add this in.");

			// Prospect parents are sent as Matter_Id; only Contact, Company, Prospect and Task are
			// accepted.
			return Command;
		}

		/// <summary>
		/// Invokes the command to the respective endpoint.
		/// </summary>
		/// <param name="Fragment">URL fragment specifying the tag action being utilised.</param>
		/// <param name="Command">Tag command being serialised.</param>
		/// <param name="Token">Cancellation token.</param>
		/// <returns></returns>
		private async Task InvokeAsync(string Fragment, TagAssociationCommand Command, CancellationToken Token)
		{
			// The fragment starts with a slash and is resolved against the shard API base.
			var AbsoluteUri = ApiClient.Shard.Api.AbsoluteUri(Fragment);
			// The response body is read as a plain ResponseJson and not returned, so the call
			// yields nothing on success.
			await ApiClient.PostAsync<ResponseJson>(AbsoluteUri, Command, Token);
		}
	}
}
