using System.Diagnostics;
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther;

/**
 * Represents a text message in the matter.
 *
 * @see https://app.practicepanther.com/docs/api/#messages
 */
[DebuggerDisplay("{DebuggerDisplay,nq}")]
public record MessageJson() : JsonBase {
	private readonly string? mContactId;

	/**
	 * The ids of the contact this communication was sent to or received from.
	 */
	public string? Contact_Id {
		get => mContactId;
		init => mContactId = value;
	}

	private readonly string? mAccountId;

	/**
	 * The ids of the client this communication was sent to or received from.
	 */
	public string? Account_Id {
		get => mAccountId;
		init => mAccountId = value;
	}

	private readonly string? mMatterId;

	/**
	 * The ids of the matter this communication was sent to or received from.
	 */
	public string? Matter_Id {
		get => mMatterId;
		init => mMatterId = value;
	}

	private readonly MessageJsonType mType;

	/**
	 * The type of this message.
	 */
	public MessageJsonType Type {
		get => mType;
		init => mType = value;
	}

	private readonly string? mSubject;

	/**
	 * The subject of this message.
	 */
	public string? Subject {
		get => mSubject;
		init => mSubject = value;
	}

	private readonly string? mBody;

	/**
	 * The message body with maxlength = 4000 characters.
	 */
	public string? Body {
		get => mBody;
		init => mBody = value;
	}

	private readonly string? mConversationId;

	/**
	 * The guid value of the conversation this message belongs to.
	 */
	public string? Conversation_Id {
		get => mConversationId;
		init => mConversationId = value;
	}

	private readonly string? mExternalConversationId;

	/// <summary>
	/// Printed by PrintMembers next to Conversation_Id; it is kept as a string, so no format is
	/// enforced.
	/// </summary>
	public string? External_Conversation_Id {
		get => mExternalConversationId;
		init => mExternalConversationId = value;
	}

	private readonly string? mFirmTextPhoneNumber;

	public string? Firm_Text_Phone_Number {
		get => mFirmTextPhoneNumber;
		init => mFirmTextPhoneNumber = value;
	}

	private readonly bool mSentByContact;

	/// <summary>
	/// A non-nullable bool, so a message built without setting it reads as not sent by the contact.
	/// </summary>
	public bool Sent_By_Contact {
		get => mSentByContact;
		init => mSentByContact = value;
	}

	/// <summary>
	/// Replaces the generated record ToString so the output starts with this type's name and then
	/// lists the members in PrintMembers order.
	/// </summary>
	public override string ToString() {
		StringBuilder builder = new();

		builder.Append($$"""{{nameof(MessageJson)}} { """);
		if (PrintMembers(builder)) {
			builder.Append(' ');
		}
		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder) {
		{
			// The base members come first; a comma is added only if the base printed any.
			if (base.PrintMembers(builder)) {
				builder.Append(", ");
			}

			builder.Append($$"""{{nameof(Contact_Id)}} = """);
			builder.Append(Contact_Id);

			builder.Append($$""", {{nameof(Account_Id)}} = """);
			builder.Append(Account_Id);

			builder.Append($$""", {{nameof(Matter_Id)}} = """);
			builder.Append(Matter_Id);

			builder.Append($$""", {{nameof(Type)}} = """);
			builder.Append(Type.ToString());

			builder.Append($$""", {{nameof(Subject)}} = """);
			builder.Append(Subject);

			builder.Append($$""", {{nameof(Body)}} = """);
			// Body is printed in full, up to the 4000-character limit, so long messages make long
			// output.
			builder.Append(Body);

			builder.Append($$""", {{nameof(Conversation_Id)}} = """);
			builder.Append(Conversation_Id);

			builder.Append($$""", {{nameof(External_Conversation_Id)}} = """);
			builder.Append(External_Conversation_Id);

			builder.Append($$""", {{nameof(Firm_Text_Phone_Number)}} = """);
			builder.Append(Firm_Text_Phone_Number);

			builder.Append($$""", {{nameof(Sent_By_Contact)}} = """);
			// A bool prints as True or False, so unlike the nullable members this value is never
			// empty.
			builder.Append(Sent_By_Contact.ToString());
		}
		// Always true, because this method writes its members whatever their values.
		return true;
	}
}
