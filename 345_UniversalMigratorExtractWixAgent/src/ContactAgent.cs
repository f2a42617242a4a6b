/*
 * Turns each cached Wix contact record into storage frames: a person contact frame, plus child
 * frames for its phones, emails, postal addresses, label keys and extended field values.
 * GetItemsAsync hands the base Agent the injected Cache as its stream of contacts, and
 * ConvertItemAsync lazily yields the frames for one contact. Each group of frames has its own
 * Include flag, and the groups do not depend on each other. Every child frame points back to the
 * contact through an id built from ContactId and the ContactPacket table name.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Wix.Agents;

internal class ContactAgent
   : Agent<
      UniversalMigrator.Connectivity.Wix.ContactJson,
      UniversalMigrator.Agents.Include_Any
   >
{
   /// <summary>
   /// Each section is checked on its own, so a run with the contact flag off but a child flag on
   /// still yields child frames that reference this ContactId. Frames come out in a fixed order:
   /// contact, phones, emails, postal addresses, label participations, then custom field values.
   /// </summary>
   protected override async IAsyncEnumerable<object>
   ConvertItemAsync(
      UniversalMigrator.Connectivity.Wix.ContactJson Input,
      UniversalMigrator.Agents.QueryExtractorInputContext InputContext
   )
   {
      // A missing contact id becomes an empty string, and that value is used in every parent
      // reference and aggregate id below.
      string ContactId = Input.Id ?? "";

      // The table name is the Type half of the polymorphic parent id given to phone, email, postal
      // and custom field frames.
      string ContactPacketType =
         UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket;

      // The contact frame is built only when this flag is on; the child sections below use their
      // own flags, not this one.
      if(
         FlagOptions.IsEnabled( this.Include_Contact, false ) == true
      )
      {
         // The null-conditional chain turns a missing Info, Name or First into an empty string
         // instead of throwing; LastName works the same way.
         string FirstName =
            Input
            .Info?
            .Name?
            .First ?? "";

         string LastName =
            Input
            .Info?
            .Name?
            .Last ?? "";

         // Original carries the mapped fields and Source.Content keeps the serialized input. This
         // frame is finished with Create, while every child frame below uses CreateIfValid.
         UniversalMigrator.Storage.Frame<
            UniversalMigrator.Storage.ContactPacket
         > ContactFrame =
            new UniversalMigrator.Storage.Frame<
               UniversalMigrator.Storage.ContactPacket
            >
            {
               Original =
               {
                  Id =
                     ContactId,

                  Kind =
                     UniversalMigrator.Storage.ContactPacketKind.Person,

                  FirstName =
                     FirstName,

                  LastName =
                     LastName,
               },

               Source =
               {
                  Content =
                     Serialize( Input ),
               },
            }
            .Create();

         yield return ContactFrame;
      }

      if(
         FlagOptions.IsEnabled(
            this.Include_ContactPhoneNumber,
            false
         ) == true
      )
      {
         // EmptyIfNull makes a missing Info, Phones or Items list give zero iterations. Despite
         // its name, this list holds phone entries.
         var AddressesJson =
            (
               Input
               .Info?
               .Phones?
               .Items
            )
            .EmptyIfNull()
            .ToList();

         foreach( var JsonEntry in AddressesJson )
         {
            var PhoneEntry = JsonEntry;

            // The one Tag string fills Subject and is also parsed into both Kind and Location, so
            // all three come from the same input.
            var Subject =
               PhoneEntry.Tag ?? "";

            // Phone frames are the only child frames that also set a Kind, parsed by
            // PhoneAddressPacketKinds.Parse.
            var AddressFrame =
               new UniversalMigrator.Storage.Frame<
                  UniversalMigrator.Storage.PhoneAddressPacket
               >
               {
                  Original =
                  {
                     Id =
                        PhoneEntry.Id ?? "",

                     Kind =
                        UniversalMigrator.Storage.PhoneAddressPacketKinds.Parse(
                           Subject
                        ),
                     Subject =
                        Subject,

                     Location =
                        UniversalMigrator.Storage.AddressPacketLocations.Parse(
                           Subject
                        ),

                     IsPrimary =
                        PhoneEntry.Primary,

                     CountryCode =
                        PhoneEntry.CountryCode ?? "",

                     PhoneNumber =
                        PhoneEntry.Phone ?? "",

                     Parent =
                        UniversalMigrator.Storage.PolymorphicIds.From(
                           Id: ContactId,
                           Type: ContactPacketType
                        ),
                  },

                  Source =
                  {
                     Content =
                        Serialize< UniversalMigrator.Connectivity.Wix.PhoneAddressJson >(
                           PhoneEntry
                        ),
                  },
               }
               .CreateIfValid();

            yield return AddressFrame;
         }
      }

      if(
         FlagOptions.IsEnabled(
            this.Include_ContactEmailAddress,
            false
         ) == true
      )
      {
         // Emails follow the phone pattern, but with no Kind field; the address string goes into
         // Value.
         var AddressesJson =
            (
               Input
               .Info?
               .Emails?
               .Items
            )
            .EmptyIfNull()
            .ToList();

         foreach( var JsonEntry in AddressesJson )
         {
            var EmailEntry = JsonEntry;

            var Subject =
               EmailEntry.Tag ?? "";

            // Location is parsed from the same Tag that fills Subject, as it is for phones.
            var AddressFrame =
               new UniversalMigrator.Storage.Frame<
                  UniversalMigrator.Storage.EmailAddressPacket
               >
               {
                  Original =
                  {
                     Id =
                        EmailEntry.Id ?? "",

                     Subject =
                        Subject,

                     Location =
                        UniversalMigrator.Storage.AddressPacketLocations.Parse(
                           Subject
                        ),

                     IsPrimary =
                        EmailEntry.Primary,

                     Value =
                        EmailEntry.Email ?? "",

                     Parent =
                        UniversalMigrator.Storage.PolymorphicIds.From(
                           Id: ContactId,
                           Type: ContactPacketType
                        ),
                  },

                  Source =
                  {
                     Content =
                        Serialize< UniversalMigrator.Connectivity.Wix.EmailAddressJson >(
                           EmailEntry
                        ),
                  },
               }
               .CreateIfValid();

            yield return AddressFrame;
         }
      }

      if(
         FlagOptions.IsEnabled(
            this.Include_ContactPostalAddress,
            false
         ) == true
      )
      {
         // Postal entries use the same null-to-empty handling before the loop.
         var AddressesJson =
            (
               Input
               .Info?
               .Addresses?
               .Items
            )
            .EmptyIfNull()
            .ToList();

         foreach( var JsonEntry in AddressesJson )
         {
            var AddressEntry = JsonEntry;

            var Subject =
               AddressEntry.Tag ?? "";

            // The first street line is made from the street number and street name, passed through
            // WhereIsNotBlank and JoinSpace. The second line is AddressLine2 as given, which may
            // be null.
            var AddressLines =
               new[]
               {
                  new[]
                  {
                     AddressEntry
                     .Address?
                     .StreetAddress?
                     .Number,

                     AddressEntry
                     .Address?
                     .StreetAddress?
                     .Name,
                  }
                  .WhereIsNotBlank()
                  .JoinSpace( 1 ),

                  AddressEntry
                  .AddressLine2,
               };

            // City, PostalCode and Country fall back to empty strings when Address is missing. The
            // street lines are attached with WithStreets after the initializer and before
            // CreateIfValid.
            var AddressFrame =
               new UniversalMigrator.Storage.Frame<
                  UniversalMigrator.Storage.PostalAddressPacket
               >
               {
                  Original =
                  {
                     Id =
                        AddressEntry.Id ?? "",

                     Subject =
                        Subject,

                     Location =
                        UniversalMigrator.Storage.AddressPacketLocations.Parse(
                           Subject
                        ),

                     IsPrimary =
                        AddressEntry.Primary,

                     City =
                        AddressEntry.Address?.City ?? "",

                     PostalCode =
                        AddressEntry.Address?.PostalCode ?? "",

                     Country =
                        AddressEntry.Address?.Country ?? "",

                     Parent =
                        UniversalMigrator.Storage.PolymorphicIds.From(
                           Id: ContactId,
                           Type: ContactPacketType
                        ),
                  },

                  Source =
                  {
                     Content =
                        Serialize< UniversalMigrator.Connectivity.Wix.PostalAddressJson >(
                           AddressEntry
                        ),
                  },
               }
               .WithStreets(
                  Streets: AddressLines
               )
               .CreateIfValid();

            yield return AddressFrame;
         }
      }

      if(
         FlagOptions.IsEnabled(
            this.Include_ContactCategoryParticipatingContact,
            false
         ) == true
      )
      {
         // Each label key yields one participation frame that links the contact to the category
         // with that key.
         var CategoryKeys =
            (
               Input
               .Info?
               .LabelKeys?
               .Items
            )
            .EmptyIfNull()
            .ToList();

         foreach( var CategoryKey in CategoryKeys )
         {
            // The participation id is built from ContactId and the raw CategoryKey.
            // ContactCategory.Id uses the key with a null-to-empty fallback. This frame sets no
            // Source content.
            var PaticipationFrame =
               new UniversalMigrator.Storage.Frame<
                  UniversalMigrator.Storage.ContactCategoryParticipatingEntityPacket
               >
               {
                  Original =
                  {
                     Id =
                        UniversalMigrator.Storage.Frame.AggregateId(
                           ContactId,
                           CategoryKey
                        ),

                     ContactCategory =
                     {
                        Id =
                           CategoryKey ?? "",
                     },

                     Participant =
                     {
                        Type =
                           UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,

                        Id =
                           ContactId,
                     },
                  },
               }
               .CreateIfValid();

            yield return PaticipationFrame;
         }
      }

      if(
         FlagOptions
         .IsEnabled(
               this.Include_ContactCustomFieldValue,
               false
         ) == true
      )
      {
         // Extended fields are iterated as (Key, Value) pairs.
         var CustomFields =
            (
               Input
               .Info?
               .ExtendedFields?
               .Items
            )
            .EmptyIfNull()
            .ToList();

         foreach( var (Key, Value) in CustomFields )
         {
            // Interpolating Value turns a null into an empty string and calls ToString on anything
            // else. The value id includes ContactId, but the definition id is built only from the
            // ContactCustomField prefix and Key. Values with the same Key on different contacts
            // therefore point at a definition id built from the same arguments.
            var CustomField =
               new UniversalMigrator.Storage.Frame<
                  UniversalMigrator.Storage.CustomFieldValuePacket
               >
               {
                  Original =
                  {
                     Id =
                        UniversalMigrator.Storage.Frame.AggregateId(
                           Strings.TERMINATOR.ContactCustomField,
                           ContactId,
                           Key
                        ),

                     Value =
                        $"{Value}",

                     Parent =
                        UniversalMigrator.Storage.PolymorphicIds.From(
                           Id: ContactId,
                           Type: ContactPacketType
                        ),

                     CustomFieldDefinition =
                     {
                        Id =
                           UniversalMigrator.Storage.Frame.AggregateId(
                              Strings.TERMINATOR.ContactCustomField,
                              Key
                           ),
                     },
                  },
               }
               .CreateIfValid();

            yield return CustomField;
         }
      }

      yield break;
   }

   /// <summary>
   /// The cache stream is returned as is. The token is not passed to it, so cancellation rests on
   /// whoever enumerates the stream.
   /// </summary>
   protected override IAsyncEnumerable<
      UniversalMigrator.Connectivity.Wix.ContactJson
   >
   GetItemsAsync(
      CancellationToken Token
   )
   => this.Cache;

   /// <summary>
   /// The Include flags are required init-only settings supplied when the agent is created. Each
   /// one is read only through FlagOptions.IsEnabled in ConvertItemAsync.
   /// </summary>
   public
   required
   UniversalMigrator.Agents.Include_Contact
   Include_Contact
   { protected get; init; }

   public
   required
   UniversalMigrator.Agents.Include_ContactPhoneNumber
   Include_ContactPhoneNumber
   { protected get; init; }
   
   public
   required
   UniversalMigrator.Agents.Include_ContactEmailAddress
   Include_ContactEmailAddress
   { protected get; init; }
   
   public
   required
   UniversalMigrator.Agents.Include_ContactPostalAddress
   Include_ContactPostalAddress
   { protected get; init; }

   public
   required
   UniversalMigrator.Agents.Include_ContactCategoryParticipatingContact
   Include_ContactCategoryParticipatingContact
   { protected get; init; }

   public
   required
   UniversalMigrator.Agents.Include_ContactCustomFieldValue
   Include_ContactCustomFieldValue
   { protected get; init; }

   /// <summary>
   /// Cache is the only source of contacts; GetItemsAsync returns it without filtering.
   /// </summary>
   public
   required
   UniversalMigrator.Common.Wix.Agents.ContactCache
   Cache
   { protected get; init; }
}
