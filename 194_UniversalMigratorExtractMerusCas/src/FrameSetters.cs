namespace UniversalMigrator.Extract.MerusCase.Agents;

/// <summary>
/// Sets one member of a frame's packet (or its source) and hands the frame on, so a frame can be
/// built in one chain.
/// </summary>
internal static class FrameSetters
{
	public static Frame<T> SetId<T>(this Frame<T> This, string Id) where T : Packet, new()
	{
		This.Original.Id = Id;
		return This;
	}

	public static Frame<T> SetDisplayOrder<T>(this Frame<T> This, long DisplayOrder) where T : Packet, new()
	{
		This.Original.DisplayOrder = DisplayOrder;
		return This;
	}

	public static Frame<T> SetSubject<T>(this Frame<T> This, string Subject) where T : CategoryPacket, new()
	{
		This.Original.Subject = Subject;
		return This;
	}

	public static Frame<CustomFieldDefinitionPacket> SetKind(this Frame<CustomFieldDefinitionPacket> This, string Kind)
	{
		This.Original.Kind = Kind;
		return This;
	}

	public static Frame<CustomFieldPresetPacket> SetCustomFieldDefinition(this Frame<CustomFieldPresetPacket> This, string Id)
	{
		This.Original.CustomFieldDefinition.Id = Id;
		return This;
	}

	public static Frame<CustomObjectInstancePacket> SetCustomObjectDefinition(this Frame<CustomObjectInstancePacket> This, string Id)
	{
		This.Original.CustomObjectDefinition.Id = Id;
		return This;
	}

	public static Frame<CustomObjectInstanceRelatedEntityPacket> SetCustomObjectInstance(this Frame<CustomObjectInstanceRelatedEntityPacket> This, string Id)
	{
		This.Original.CustomObjectInstance.Id = Id;
		return This;
	}

	public static Frame<CustomObjectInstanceRelatedEntityPacket> SetRelatedEntity(this Frame<CustomObjectInstanceRelatedEntityPacket> This, string Type, string Id)
	{
		This.Original.RelatedTo.Type = Type;
		This.Original.RelatedTo.Id = Id;
		return This;
	}

	/// <summary>
	/// The source content the packet was made from.
	/// </summary>
	public static Frame<T> SetSourceContext<T>(this Frame<T> This, string Content) where T : Packet, new()
	{
		This.Source.Content = Content;
		return This;
	}
}
