/*
 * Turns raw user-contact records into user packet frames. It reads the same definition-driven
 * shape as UserAgent but carries no email or phone. Its first, middle and last names always come
 * from splitting the single full-name field. One frame is yielded per record, only when the user
 * include is enabled and the definition has fields.
 */
namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class UserContactAgent : DefinitionAgentBase<Include_Any>
{
	required public Include_User Include_User {protected get; init;}
	required public ResolvedUserContactDefinitionCache Definition {protected get; init;}

	protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token)
		=> this.ExtractItemsAsync(this.Definition.Value, this.Definition.Fields, null, null, Token);

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
	{
		var Fields_ = this.Definition.Value?.Fields;
		if (Fields_ is null) yield break;

		string? Name_ = Input.TryGetString(Fields_.Name)
			.Coalesce();
		string? ReferenceCode_ = Input.TryGetString(Fields_.ReferenceCode)
			.Coalesce();
		DateTimeOffset? CreatedAt_ = Input.TryGetDateTimeOffset(Fields_.Created_At);
		DateTimeOffset? UpdatedAt_ = Input.TryGetDateTimeOffset(Fields_.Updated_At);
		string? CreatedById = Input.TryGetString(Fields_.Created_By)
			.Coalesce();

		var Status = this.GetPacketStatus(Input, Fields_.ActiveStatus);

		// The name parts are always derived from Name_, since this definition maps no separate
		// first, middle or last fields.
		UserPacket.ParseName(Name_, out var First_, out var Middle_, out var Last_);

		// When the include is disabled, all values read above are discarded and the record yields
		// nothing.
		if (Include_User.IsEnabled())
		{
			var Result = new Frame<UserPacket>
			{
				Original =
				{
					Status = Status,
					Id = Input.ObjectId ?? PacketId.New(),
					ReferenceCode = ReferenceCode_,
					FullName = Name_,
					FirstName = First_,
					MiddleName = Middle_,
					LastName = Last_,
					Created =
					{
						At = CreatedAt_,
						By = PolymorphicIds.FromUser(CreatedById),
					},
					Updated =
					{
						At = UpdatedAt_,
					},
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = this.GetViewUrl(Input),
				},
			}
				.Create();

			yield return Result;
		}
	}
}
