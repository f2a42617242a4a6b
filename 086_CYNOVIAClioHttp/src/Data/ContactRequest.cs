/*
 * Builds the request body for a contact from Optional fields, which GetNextContent gathers into an
 * ExpandoObject. Fields shared by every contact are added first: type, connect email, client id
 * and the converted lists. Name fields follow in two groups, each gated on the value of Type, so
 * person fields and the company name depend on which kind of contact is described.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    /// <summary>
    /// Also implements ICustomFieldValueRequest, and carries its custom field values in
    /// Custom_Field_Values.
    /// </summary>
    public class ContactRequest : RequestBase, ICustomFieldValueRequest {
        public Optional<ContactType> Type { get; set; } = new();
        public Optional<string> Clio_Connect_Email { get; set; } = new();
        public Optional<string> Co_Counsel_Rate { get; set; } = new();
        public Optional<long?> Company_Id { get; set; } = new();
        public Optional<string> Prefix { get; set; } = new();
        public Optional<string> Title { get; set; } = new();
        public Optional<string> Name { get; set; } = new();
        public Optional<string> First_Name { get; set; } = new();
        public Optional<string> Middle_Name { get; set; } = new();
        public Optional<string> Last_Name { get; set; } = new();
        public Optional<string> Ledes_Client_id { get; set; } = new();
        /// <summary>
        /// The list properties are passed through Convert with their element request type before
        /// being added, rather than handed to AddProperty directly.
        /// </summary>
        public Optional<List<TagAssignmentRequest>> Tags { get; set; } = new();
        public Optional<List<PostalAddressRequest>> Addresses { get; set; } = new();
        public Optional<List<EmailAddressRequest>> Email_Addresses { get; set; } = new();
        public Optional<List<InstantMessengerRequest>> Instant_Messengers { get; set; } = new();
        public Optional<List<PhoneNumberRequest>> Phone_Numbers { get; set; } = new();
        public Optional<List<WebsiteRequest>> Web_Sites { get; set; } = new();
        public Optional<List<CustomFieldValueRequest>> Custom_Field_Values { get; set; } = new();
        /// <summary>
        /// How the gates resolve, traced from the conditions: with Type missing, both conditions
        /// hold, so Name and the person fields all qualify. With Type set to Person, only the
        /// second holds, giving Company_Id, Prefix, Title and the three name parts, and Name is
        /// left out. With Company, only Name qualifies.
        /// </summary>
        protected override object GetNextContent() {
            // Company_Id goes through AddIdProperty rather than AddProperty, unlike the other
            // scalar fields here.
            return new System.Dynamic.ExpandoObject()
                .AddProperty(Type, nameof(Type))
                .AddProperty(Clio_Connect_Email, nameof(Clio_Connect_Email))
                .AddProperty(Ledes_Client_id, nameof(Ledes_Client_id))
                .AddProperty(Tags.Convert<TagAssignmentRequest>(), nameof(Tags))
                .AddProperty(Addresses.Convert<PostalAddressRequest>(), nameof(Addresses))
                .AddProperty(Email_Addresses.Convert<EmailAddressRequest>(), nameof(Email_Addresses))
                .AddProperty(Instant_Messengers.Convert<InstantMessengerRequest>(), nameof(Instant_Messengers))
                .AddProperty(Phone_Numbers.Convert<PhoneNumberRequest>(), nameof(Phone_Numbers))
                .AddProperty(Web_Sites.Convert<WebsiteRequest>(), nameof(Web_Sites))
                .AddProperty(Custom_Field_Values.Convert<CustomFieldValueRequest>(), nameof(Custom_Field_Values))
                .AddWhenAny(
                    (Type.IsMissing || Type.Value == ContactType.Company), x => x
                        .AddProperty(Name, nameof(Name)))
                .AddWhenAny(
                    (Type.IsMissing || Type.Value == ContactType.Person), x => x
                        .AddIdProperty(Company_Id, nameof(Company_Id))
                        .AddProperty(Prefix, nameof(Prefix))
                        .AddProperty(Title, nameof(Title))
                        .AddProperty(First_Name, nameof(First_Name))
                        .AddProperty(Middle_Name, nameof(Middle_Name))
                        .AddProperty(Last_Name, nameof(Last_Name)));
        }
    }
}
