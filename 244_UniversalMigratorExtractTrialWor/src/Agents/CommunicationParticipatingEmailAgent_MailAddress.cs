/*
 * Maps one participant-address row to one CommunicationParticipatingEmailAddress frame,
 * referencing the email communication through the same Id_Documents_Mail key the mail agent uses.
 * No flag is checked here, since the include type is the agent's second generic argument, and the
 * frame is built with Create rather than CreateIfValid.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.FrameExtensions;
using IAsyncEnumerable = System.Collections.Generic.IAsyncEnumerable<object?>;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

//
// COMMUNICATION PARTICIPATING (Email)
//
// Converts each mail address of a message into a
// CommunicationParticipatingEmailAddress packet.
//
internal class CommunicationParticipatingEmailAgent_MailAddress
    : Agent<CommunicationParticipatingEmail_MailAddress, Include_CommunicationParticipatingEmailAddress>
{
    /// <summary>
    /// The packet id joins the mail id with DisplayOrder as text, for example DisplayOrder 2 gives
    /// the pair (mail id, "2"), so the addresses of one message are told apart by their order.
    /// </summary>
    protected override async IAsyncEnumerable ConvertItemAsync(
        CommunicationParticipatingEmail_MailAddress Input, QueryExtractorInputContext InputContext)
    {
        // CommunicationId_Documents_Mail
        var communicationId_Documents_Mail = Id_Documents_Mail(
            Input.CommunicationId_Documents_Mail);

        // Id
        var id = Frame.AggregateId(communicationId_Documents_Mail, $"{Input.DisplayOrder}");

        // Role
        var role = Input.Role;

        // Email
        var email = Input.Email;

        // Frame
        yield return new Frame<CommunicationParticipatingEmailAddressPacket>
        {
            Original =
            {
                Id = id,
                Role = role,
                Communication =
                {
                    Id = communicationId_Documents_Mail
                },
                Participant =
                {
                    Email = email
                }
            }
        }.Create();
    }
}
