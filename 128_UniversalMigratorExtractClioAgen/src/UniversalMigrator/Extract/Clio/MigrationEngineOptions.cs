/*
 * Holds the settings for one extraction run as an immutable record: a group of authorization
 * settings followed by a long run of per-entity include settings, each kept in a private readonly
 * field and exposed through a property with a getter and an init accessor. Callers fill it in with
 * an object initializer or make a variant with a with expression, because the only public
 * constructor takes no arguments and no property can be reassigned afterwards. InvokeAsync passes
 * the instance itself to a new MigrationEngine, together with the logger and cancellation token,
 * and returns that engine's asynchronous sequence unchanged. Because the type is a record, the
 * generated equality, hashing and printed form are built from these members.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Uris;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Clio;

/// <inheritdoc/>
[SuppressMessage("Major Code Smell", "S4035:Classes implementing \"IEquatable<T>\" should be sealed", Justification = Constants.Inheritance_Suppression_Justification)]
public record class MigrationEngineOptions
   : ExtractorEngineOptionsBase
{
   /// <inheritdoc cref="Authorization_Shard"/>
   private readonly Authorization_Shard<Shard> authorizationShard;
   /// <inheritdoc cref="Authorization_Browser"/>
   private readonly Authorization_Browser authorizationBrowser;
   /// <inheritdoc cref="Authorization_BotClicker"/>
   private readonly Authorization_BotClicker authorizationBotClicker;
   /// <inheritdoc cref="Authorization_UrlInvoker_CachePath"/>
   private readonly Authorization_UrlInvoker_CachePath authorizationUrlInvokerCachePath;
   /// <inheritdoc cref="Authorization_AccessTokens"/>
   private readonly Authorization_AccessTokens authorizationAccessTokens;
   /// <inheritdoc cref="Authorization_RefreshTokens"/>
   private readonly Authorization_RefreshTokens authorizationRefreshTokens;
   /// <inheritdoc cref="Authorization_SessionTokens"/>
   private readonly Authorization_SessionTokens authorizationSessionTokens;
   /// <inheritdoc cref="Authorization_ApiClients"/>
   private readonly Authorization_ApiClients<CachedApiClient> authorizationApiClients;
   /// <inheritdoc cref="Include_Office"/>
   private readonly Include_Office includeOffice;
   /// <inheritdoc cref="Include_OfficeParticipatingUser"/>
   private readonly Include_OfficeParticipatingUser includeOfficeParticipatingUser;
   /// <inheritdoc cref="Include_User"/>
   private readonly Include_User includeUser;
   /// <inheritdoc cref="Include_UserCategory"/>
   private readonly Include_UserCategory includeUserCategory;
   /// <inheritdoc cref="Include_UserCategoryParticipatingUser"/>
   private readonly Include_UserCategoryParticipatingUser includeUserCategoryParticipatingUser;
   /// <inheritdoc cref="Include_Contact"/>
   private readonly Include_Contact includeContact;
   /// <inheritdoc cref="Include_ContactNote"/>
   private readonly Include_ContactNote includeContactNote;
   /// <inheritdoc cref="Include_ContactPhoneNumber"/>
   private readonly Include_ContactPhoneNumber includeContactPhoneNumber;
   /// <inheritdoc cref="Include_ContactEmailAddress"/>
   private readonly Include_ContactEmailAddress includeContactEmailAddress;
   /// <inheritdoc cref="Include_ContactPostalAddress"/>
   private readonly Include_ContactPostalAddress includeContactPostalAddress;
   /// <inheritdoc cref="Include_ContactWebAddress"/>
   private readonly Include_ContactWebAddress includeContactWebAddress;
   /// <inheritdoc cref="Include_ContactSocialAddress"/>
   private readonly Include_ContactSocialAddress includeContactSocialAddress;
   /// <inheritdoc cref="Include_ContactCustomFieldCategory"/>
   private readonly Include_ContactCustomFieldCategory includeContactCustomFieldCategory;
   /// <inheritdoc cref="Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition"/>
   private readonly Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition includeContactCustomFieldCategoryParticipatingCustomFieldDefinition;
   /// <inheritdoc cref="Include_ContactCustomFieldDefinition"/>
   private readonly Include_ContactCustomFieldDefinition includeContactCustomFieldDefinition;
   /// <inheritdoc cref="Include_ContactCustomFieldPreset"/>
   private readonly Include_ContactCustomFieldPreset includeContactCustomFieldPreset;
   /// <inheritdoc cref="Include_ContactCustomFieldValue"/>
   private readonly Include_ContactCustomFieldValue includeContactCustomFieldValue;
   /// <inheritdoc cref="Include_GlBankAccount"/>
   private readonly Include_GlBankAccount includeGlBankAccount;
   /// <inheritdoc cref="Include_ContactTrustAccountBalance"/>
   private readonly Include_ContactTrustAccountBalance includeContactTrustAccountBalance;
   /// <inheritdoc cref="Include_ContactRelatedContact"/>
   private readonly Include_ContactRelatedContact includeContactRelatedContact;
   /// <inheritdoc cref="Include_PracticeArea"/>
   private readonly Include_PracticeArea includePracticeArea;
   /// <inheritdoc cref="Include_MatterStage"/>
   private readonly Include_MatterStage includeMatterStage;
   /// <inheritdoc cref="Include_Matter"/>
   private readonly Include_Matter includeMatter;
   /// <inheritdoc cref="Include_MatterParticipatingUser"/>
   private readonly Include_MatterParticipatingUser includeMatterParticipatingUser;
   /// <inheritdoc cref="Include_MatterNote"/>
   private readonly Include_MatterNote includeMatterNote;
   /// <inheritdoc cref="Include_MatterTrustAccountBalance"/>
   private readonly Include_MatterTrustAccountBalance includeMatterTrustAccountBalance;
   /// <inheritdoc cref="Include_MatterCustomFieldCategory"/>
   private readonly Include_MatterCustomFieldCategory includeMatterCustomFieldCategory;
   /// <inheritdoc cref="Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition"/>
   private readonly Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition includeMatterCustomFieldCategoryParticipatingCustomFieldDefinition;
   /// <inheritdoc cref="Include_MatterCustomFieldDefinition"/>
   private readonly Include_MatterCustomFieldDefinition includeMatterCustomFieldDefinition;
   /// <inheritdoc cref="Include_MatterCustomFieldPreset"/>
   private readonly Include_MatterCustomFieldPreset includeMatterCustomFieldPreset;
   /// <inheritdoc cref="Include_MatterCustomFieldValue"/>
   private readonly Include_MatterCustomFieldValue includeMatterCustomFieldValue;
   /// <inheritdoc cref="Include_MatterParticipatingContact"/>
   private readonly Include_MatterParticipatingContact includeMatterParticipatingContact;
   /// <inheritdoc cref="Include_Communication"/>
   private readonly Include_Communication includeCommunication;
   /// <inheritdoc cref="Include_CommunicationParticipatingContact"/>
   private readonly Include_CommunicationParticipatingContact includeCommunicationParticipatingContact;
   /// <inheritdoc cref="Include_CommunicationParticipatingUser"/>
   private readonly Include_CommunicationParticipatingUser includeCommunicationParticipatingUser;
   /// <inheritdoc cref="Include_CommunicationRelatedMatter"/>
   private readonly Include_CommunicationRelatedMatter includeCommunicationRelatedMatter;
   /// <inheritdoc cref="Include_CommunicationRelatedDocumentFile"/>
   private readonly Include_CommunicationRelatedDocumentFile includeCommunicationRelatedDocumentFile;
   /// <inheritdoc cref="Include_CalendarEntry"/>
   private readonly Include_CalendarEntry includeCalendarEntry;
   /// <inheritdoc cref="Include_CalendarEntryCategoryParticipatingCalendarEntry"/>
   private readonly Include_CalendarEntryCategoryParticipatingCalendarEntry includeCalendarEntryCategoryParticipatingCalendarEntry;
   /// <inheritdoc cref="Include_CalendarEntryRelatedMatter"/>
   private readonly Include_CalendarEntryRelatedMatter includeCalendarEntryRelatedMatter;
   /// <inheritdoc cref="Include_CalendarEntryParticipatingContact"/>
   private readonly Include_CalendarEntryParticipatingContact includeCalendarEntryParticipatingContact;
   /// <inheritdoc cref="Include_CalendarEntryParticipatingUser"/>
   private readonly Include_CalendarEntryParticipatingUser includeCalendarEntryParticipatingUser;
   /// <inheritdoc cref="Include_CalendarEntryCategory"/>
   private readonly Include_CalendarEntryCategory includeCalendarEntryCategory;
   /// <inheritdoc cref="Include_DocumentFile"/>
   private readonly Include_DocumentFile includeDocumentFile;
   /// <inheritdoc cref="Include_DocumentFileVersion"/>
   private readonly Include_DocumentFileVersion includeDocumentFileVersion;
   /// <inheritdoc cref="Include_DocumentFileVersionNote"/>
   private readonly Include_DocumentFileVersionNote includeDocumentFileVersionNote;
   /// <inheritdoc cref="Include_DocumentContent"/>
   private readonly Include_DocumentContent_CachePath includeDocumentContent;
   /// <inheritdoc cref="Include_DocumentFolder"/>
   private readonly Include_DocumentFolder includeDocumentFolder;
   /// <inheritdoc cref="Include_DocumentCategory"/>
   private readonly Include_DocumentCategory includeDocumentCategory;
   /// <inheritdoc cref="Include_DocumentFileCustomFieldDefinition"/>
   private readonly Include_DocumentFileCustomFieldDefinition includeDocumentFileCustomFieldDefinition;
   /// <inheritdoc cref="Include_DocumentFileCustomFieldValue"/>
   private readonly Include_DocumentFileCustomFieldValue includeDocumentFileCustomFieldValue;
   /// <inheritdoc cref="Include_ArInvoice"/>
   private readonly Include_ArInvoice includeArInvoice;
   /// <inheritdoc cref="Include_ArInvoiceRelatedContact"/>
   private readonly Include_ArInvoiceRelatedContact includeArInvoiceRelatedContact;
   /// <inheritdoc cref="Include_ArInvoiceRelatedMatter"/>
   private readonly Include_ArInvoiceRelatedMatter includeArInvoiceRelatedMatter;
   /// <inheritdoc cref="Include_ArPayment"/>
   private readonly Include_ArPayment includeArPayment;
   /// <inheritdoc cref="Include_ArPaymentAllocation"/>
   private readonly Include_ArPaymentAllocation includeArPaymentAllocation;
   /// <inheritdoc cref="Include_Reminder"/>
   private readonly Include_Reminder includeReminder;
   /// <inheritdoc cref="Include_ReminderParticipatingUser"/>
   private readonly Include_ReminderParticipatingUser includeReminderParticipatingUser;
   /// <inheritdoc cref="Include_ReminderParticipatingContact"/>
   private readonly Include_ReminderParticipatingContact includeReminderParticipatingContact;
   /// <inheritdoc cref="Include_ReminderParticipatingEmailAddress"/>
   private readonly Include_ReminderParticipatingEmailAddress includeReminderParticipatingEmailAddress;
   /// <inheritdoc cref="Include_ReminderRelatedTaskEntry"/>
   private readonly Include_ReminderRelatedTaskEntry includeReminderRelatedTaskEntry;
   /// <inheritdoc cref="Include_ReminderRelatedCalendarEntry"/>
   private readonly Include_ReminderRelatedCalendarEntry includeReminderRelatedCalendarEntry;
   /// <inheritdoc cref="Include_TimeActivityTemplate"/>
   private readonly Include_TimeActivityTemplate includeTimeActivityTemplate;
   /// <inheritdoc cref="Include_ExpenseActivityTemplate"/>
   private readonly Include_ExpenseActivityTemplate includeExpenseActivityTemplate;
   /// <inheritdoc cref="Include_FeeActivityTemplate"/>
   private readonly Include_FeeActivityTemplate includeFeeActivityTemplate;
   /// <inheritdoc cref="Include_TimeActivity"/>
   private readonly Include_TimeActivity includeTimeActivity;
   /// <inheritdoc cref="Include_ExpenseActivity"/>
   private readonly Include_ExpenseActivity includeExpenseActivity;
   /// <inheritdoc cref="Include_FeeActivity"/>
   private readonly Include_FeeActivity includeFeeActivity;
   /// <inheritdoc cref="Include_TaskEntryCategory"/>
   private readonly Include_TaskEntryCategory includeTaskEntryCategory;
   /// <inheritdoc cref="Include_TaskEntryCategoryParticipatingTaskEntry"/>
   private readonly Include_TaskEntryCategoryParticipatingTaskEntry includeTaskEntryCategoryParticipatingTaskEntry;
   /// <inheritdoc cref="Include_TaskEntry"/>
   private readonly Include_TaskEntry includeTaskEntry;
   /// <inheritdoc cref="Include_TaskEntryRelatedMatter"/>
   private readonly Include_TaskEntryRelatedMatter includeTaskEntryRelatedMatter;
   /// <inheritdoc cref="Include_TaskEntryAssignedToContact"/>
   private readonly Include_TaskEntryAssignedToContact includeTaskEntryAssignedToContact;
   /// <inheritdoc cref="Include_TaskEntryAssignedToUser"/>
   private readonly Include_TaskEntryAssignedToUser includeTaskEntryAssignedToUser;
   /// <inheritdoc cref="Include_TextSnippet"/>
   private readonly Include_TextSnippet includeTextSnippet;
   /// <inheritdoc cref="Include_TextSnippetAssignedToUser"/>
   private readonly Include_TextSnippetAssignedToUser includeTextSnippetAssignedToUser;
   /// <inheritdoc cref="Include_RateClass"/>
   private readonly Include_RateClass includeRateClass;
   /// <inheritdoc cref="Include_RateClassParticipatingUser"/>
   private readonly Include_RateClassParticipatingUser includeRateClassParticipatingUser;
   /// <inheritdoc cref="Include_RateClassAssignedToMatter"/>
   private readonly Include_RateClassAssignedToMatter includeRateClassAssignedToMatter;
   /// <inheritdoc cref="Include_CustomObjectDefinition"/>
   private readonly Include_CustomObjectDefinition includeCustomObjectDefinition;
   /// <inheritdoc cref="Include_CustomObjectInstance"/>
   private readonly Include_CustomObjectInstance includeCustomObjectInstance;
   /// <inheritdoc cref="Include_CustomObjectInstanceRelatedContact"/>
   private readonly Include_CustomObjectInstanceRelatedContact includeCustomObjectInstanceRelatedContact;
   /// <inheritdoc cref="Include_CustomObjectInstanceRelatedMatter"/>
   private readonly Include_CustomObjectInstanceRelatedMatter includeCustomObjectInstanceRelatedMatter;
   /// <inheritdoc cref="Include_Tag"/>
   private readonly Include_Tag includeTag;
   /// <inheritdoc cref="Include_TagRelatedContact"/>
   private readonly Include_TagRelatedContact includeTagRelatedContact;
   /// <inheritdoc cref="Include_TagRelatedMatter"/>
   private readonly Include_TagRelatedMatter includeTagRelatedMatter;
   /// <inheritdoc cref="Include_Error"/>
   private readonly Include_Error includeError;

   /// <summary>
   /// Include a Authorization for Shard.
   /// </summary>
   public Authorization_Shard<Shard> Authorization_Shard
   {
      // Returns exactly what the initializer stored, with no fallback, validation or lazy
      // creation. If the initializer never set this property, the field keeps the default value of
      // its type. The Shard type argument fixes which shard type the engine receives through this
      // setting.
      get => authorizationShard;
      // An init accessor is needed rather than a set accessor because the backing field is
      // readonly. It can only be assigned during construction, in an object initializer or in a
      // with expression. After that the stored value stays the same for the life of the instance.
      init => authorizationShard = value;
   }

   /// <summary>
   /// Include a Authorization for Browser.
   /// </summary>
   public Authorization_Browser Authorization_Browser
   {
      // The engine gets this value through the same instance that InvokeAsync passes along.
      // Nothing in this type writes the field after initialization, so the value cannot change
      // while the asynchronous sequence is being enumerated.
      get => authorizationBrowser;
      // In a with expression the generated copy constructor first copies this field from the
      // original. This accessor then overwrites it on the copy only, so the original instance
      // keeps its own browser setting.
      init => authorizationBrowser = value;
   }

   /// <summary>
   /// Include a Authorization for Bot.
   /// </summary>
   public Authorization_BotClicker Authorization_BotClicker
   {
      // The private backing field takes part in the generated Equals and GetHashCode. Two option
      // instances that differ only in this setting therefore compare unequal and would usually
      // hash differently.
      get => authorizationBotClicker;
      // This assignment runs only when a caller names the property in an initializer or with
      // expression. Otherwise the field keeps its default value, or the value copied from the
      // source instance.
      init => authorizationBotClicker = value;
   }

   /// <summary>
   /// Include a Authorization for Cache.
   /// </summary>
   public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath
   {
      // The property name matches its type name here and for nearly every setting. That is what
      // lets the inheritdoc cref on each field resolve to the property's summary. Keep the names
      // paired when renaming either one.
      get => authorizationUrlInvokerCachePath;
      // Assigning this in a with expression replaces only the reference held by the copy. Whatever
      // object the original pointed to is shared by both instances, because the record copy is
      // shallow.
      init => authorizationUrlInvokerCachePath = value;
   }

   /// <summary>
   /// Include a Authorization for UAT.
   /// </summary>
   public Authorization_AccessTokens Authorization_AccessTokens
   {
      // Kept separate from the refresh and session token settings below. Each token kind can be
      // supplied or left at its default on its own, and no getter derives one token setting from
      // another.
      get => authorizationAccessTokens;
      // Like every init accessor here, this accepts whatever value it is given, including null for
      // a reference type. Any check on the value happens wherever the engine reads it, not in this
      // record.
      init => authorizationAccessTokens = value;
   }

   /// <summary>
   /// Include a Authorization for URT.
   /// </summary>
   public Authorization_RefreshTokens Authorization_RefreshTokens
   {
      // The refresh token setting is stored on its own, independent of the access token setting
      // above. Supplying one does not fill in or overwrite the other.
      get => authorizationRefreshTokens;
      init => authorizationRefreshTokens = value;
   }

   /// <summary>
   /// Include a Authorization for AST.
   /// </summary>
   public Authorization_SessionTokens Authorization_SessionTokens
   {
      // Session tokens sit last among the token settings. Their place in the class affects only
      // the order in which the generated ToString lists them, not equality or how the value is
      // stored.
      get => authorizationSessionTokens;
      init => authorizationSessionTokens = value;
   }

   /// <summary>
   /// Include a Authorization for ApiClients.
   /// </summary>
   public Authorization_ApiClients<CachedApiClient> Authorization_ApiClients
   {
      // Generic over CachedApiClient from the imported caching namespace, so the clients this
      // setting carries are of that cached type. Changing the type argument changes the property's
      // type and every initializer that sets it.
      get => authorizationApiClients;
      // The generated ToString includes this property's value, formatted by that value's own
      // ToString. So whatever the settings object prints for itself appears when the whole options
      // record is printed.
      init => authorizationApiClients = value;
   }

   /// <summary>
   /// Include Office.
   /// </summary>
   public Include_Office Include_Office
   {
      // The include settings start here. Each one has its own distinct type, not a shared flag
      // type, so a setting object for one entity cannot be assigned to another entity's property
      // without a conversion between those types.
      get => includeOffice;
      // Init accessors are inherited, so a derived record can set this in its own object
      // initializers. Its generated equality also compares EqualityContract, so a derived instance
      // never equals a plain MigrationEngineOptions, even when every setting matches.
      init => includeOffice = value;
   }

   /// <summary>
   /// Include OfficeParticipatingUser.
   /// </summary>
   public Include_OfficeParticipatingUser Include_OfficeParticipatingUser
   {
      // Settings whose names add Participating, Related or AssignedTo are declared next to the
      // entity named first. Keeping that grouping when adding a setting keeps the generated
      // ToString, which follows declaration order, easy to scan.
      get => includeOfficeParticipatingUser;
      init => includeOfficeParticipatingUser = value;
   }

   /// <summary>
   /// Include User.
   /// </summary>
   public Include_User Include_User
   {
      // The record has no positional parameters, so no Deconstruct method is generated. Callers
      // read each setting only through getters such as this one.
      get => includeUser;
      init => includeUser = value;
   }

   /// <summary>
   /// Include UserCategory.
   /// </summary>
   public Include_UserCategory Include_UserCategory
   {
      // The category setting is independent of the user setting above it. No getter in this record
      // reads another field, so supplying one never implies the other.
      get => includeUserCategory;
      init => includeUserCategory = value;
   }

   /// <summary>
   /// Include UserCategoryParticipatingUser.
   /// </summary>
   public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser
   {
      // This relation setting is stored apart from both the user and the user category settings it
      // names. The record keeps no rule linking the three values.
      get => includeUserCategoryParticipatingUser;
      init => includeUserCategoryParticipatingUser = value;
   }

   /// <summary>
   /// Include Contact.
   /// </summary>
   public Include_Contact Include_Contact
   {
      // Supplying a child setting, such as the contact note or phone number settings below, does
      // not touch this field. Each contact-related setting must be given explicitly or it keeps
      // its default.
      get => includeContact;
      init => includeContact = value;
   }

   /// <summary>
   /// Include ContactNote.
   /// </summary>
   public Include_ContactNote Include_ContactNote
   {
      // The getter is a plain field read with no side effects. Reading it repeatedly, or from
      // several threads after initialization, returns the same reference each time.
      get => includeContactNote;
      init => includeContactNote = value;
   }

   /// <summary>
   /// Include ContactPhoneNumber.
   /// </summary>
   public Include_ContactPhoneNumber Include_ContactPhoneNumber
   {
      get => includeContactPhoneNumber;
      init => includeContactPhoneNumber = value;
   }

   /// <summary>
   /// Include ContactEmailAddress.
   /// </summary>
   public Include_ContactEmailAddress Include_ContactEmailAddress
   {
      get => includeContactEmailAddress;
      init => includeContactEmailAddress = value;
   }

   /// <summary>
   /// Include ContactPostalAddress.
   /// </summary>
   public Include_ContactPostalAddress Include_ContactPostalAddress
   {
      get => includeContactPostalAddress;
      init => includeContactPostalAddress = value;
   }

   /// <summary>
   /// Include ContactWebAddress.
   /// </summary>
   public Include_ContactWebAddress Include_ContactWebAddress
   {
      get => includeContactWebAddress;
      init => includeContactWebAddress = value;
   }

   /// <summary>
   /// Include ContactSocialAddress.
   /// </summary>
   public Include_ContactSocialAddress Include_ContactSocialAddress
   {
      get => includeContactSocialAddress;
      init => includeContactSocialAddress = value;
   }

   /// <summary>
   /// Include ContactCustomFieldCategory.
   /// </summary>
   public Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory
   {
      // The contact custom field settings form their own sub-group: category, the
      // category-to-definition relation, definition, preset and value. Each is held separately, so
      // any mix of them can be supplied.
      get => includeContactCustomFieldCategory;
      init => includeContactCustomFieldCategory = value;
   }

   /// <summary>
   /// Include ContactCustomFieldCategoryParticipatingCustomFieldDefinition.
   /// </summary>
   public Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition
   {
      // This property has one of the longest names in the record, and its type, field and
      // inheritdoc cref all repeat it exactly. A rename must change all four together, or the cref
      // and the field no longer line up.
      get => includeContactCustomFieldCategoryParticipatingCustomFieldDefinition;
      init => includeContactCustomFieldCategoryParticipatingCustomFieldDefinition = value;
   }

   /// <summary>
   /// Include ContactCustomFieldDefinition.
   /// </summary>
   public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
   {
      get => includeContactCustomFieldDefinition;
      init => includeContactCustomFieldDefinition = value;
   }

   /// <summary>
   /// Include ContactCustomFieldPreset.
   /// </summary>
   public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
   {
      get => includeContactCustomFieldPreset;
      init => includeContactCustomFieldPreset = value;
   }

   /// <summary>
   /// Include ContactCustomFieldValue.
   /// </summary>
   public Include_ContactCustomFieldValue Include_ContactCustomFieldValue
   {
      get => includeContactCustomFieldValue;
      init => includeContactCustomFieldValue = value;
   }

   /// <summary>
   /// Include GlBankAccount.
   /// </summary>
   public Include_GlBankAccount Include_GlBankAccount
   {
      // This setting sits between the contact custom field settings and the contact trust account
      // balance setting, but it is unrelated to either as far as this record is concerned. Its
      // position affects only printing order.
      get => includeGlBankAccount;
      init => includeGlBankAccount = value;
   }

   /// <summary>
   /// Include ContactTrustAccountBalance.
   /// </summary>
   public Include_ContactTrustAccountBalance Include_ContactTrustAccountBalance
   {
      // The trust account balance setting for contacts has a counterpart for matters further down.
      // The two are separate fields and separate types, so setting one leaves the other at its
      // default.
      get => includeContactTrustAccountBalance;
      init => includeContactTrustAccountBalance = value;
   }

   /// <summary>
   /// Include ContactRelatedContact.
   /// </summary>
   public Include_ContactRelatedContact Include_ContactRelatedContact
   {
      get => includeContactRelatedContact;
      init => includeContactRelatedContact = value;
   }

   /// <summary>
   /// Include PracticeArea.
   /// </summary>
   public Include_PracticeArea Include_PracticeArea
   {
      // The practice area and matter stage settings come before the matter setting. This record
      // does not enforce that order; it is only declaration order, which is what the generated
      // printing follows.
      get => includePracticeArea;
      init => includePracticeArea = value;
   }

   /// <summary>
   /// Include MatterStage.
   /// </summary>
   public Include_MatterStage Include_MatterStage
   {
      get => includeMatterStage;
      init => includeMatterStage = value;
   }

   /// <summary>
   /// Include Matter.
   /// </summary>
   public Include_Matter Include_Matter
   {
      // The matter setting starts a group of matter-related settings that mirrors the contact
      // group: participating users, notes, trust balance, custom fields and participating
      // contacts. Each is an independent field.
      get => includeMatter;
      init => includeMatter = value;
   }

   /// <summary>
   /// Include MatterParticipatingUser.
   /// </summary>
   public Include_MatterParticipatingUser Include_MatterParticipatingUser
   {
      get => includeMatterParticipatingUser;
      init => includeMatterParticipatingUser = value;
   }

   /// <summary>
   /// Include MatterNote.
   /// </summary>
   public Include_MatterNote Include_MatterNote
   {
      get => includeMatterNote;
      init => includeMatterNote = value;
   }

   /// <summary>
   /// Include MatterTrustAccountBalance.
   /// </summary>
   public Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance
   {
      get => includeMatterTrustAccountBalance;
      init => includeMatterTrustAccountBalance = value;
   }

   /// <summary>
   /// Include MatterCustomFieldCategory.
   /// </summary>
   public Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory
   {
      // The matter custom field sub-group has the same five-part shape as the contact one, but
      // uses distinct types. A contact custom field setting therefore cannot be placed on a matter
      // property by mistake without a conversion.
      get => includeMatterCustomFieldCategory;
      init => includeMatterCustomFieldCategory = value;
   }

   /// <summary>
   /// Include MatterCustomFieldCategoryParticipatingCustomFieldDefinition.
   /// </summary>
   public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition
   {
      get => includeMatterCustomFieldCategoryParticipatingCustomFieldDefinition;
      init => includeMatterCustomFieldCategoryParticipatingCustomFieldDefinition = value;
   }

   /// <summary>
   /// Include MatterCustomFieldDefinition.
   /// </summary>
   public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
   {
      get => includeMatterCustomFieldDefinition;
      init => includeMatterCustomFieldDefinition = value;
   }

   /// <summary>
   /// Include MatterCustomFieldPreset.
   /// </summary>
   public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
   {
      get => includeMatterCustomFieldPreset;
      init => includeMatterCustomFieldPreset = value;
   }

   /// <summary>
   /// Include MatterCustomFieldValue.
   /// </summary>
   public Include_MatterCustomFieldValue Include_MatterCustomFieldValue
   {
      get => includeMatterCustomFieldValue;
      init => includeMatterCustomFieldValue = value;
   }

   /// <summary>
   /// Include MatterParticipatingContact.
   /// </summary>
   public Include_MatterParticipatingContact Include_MatterParticipatingContact
   {
      get => includeMatterParticipatingContact;
      init => includeMatterParticipatingContact = value;
   }

   /// <summary>
   /// Include Communication.
   /// </summary>
   public Include_Communication Include_Communication
   {
      // The communication settings name related contacts, users, matters and document files. The
      // record stores each relation setting without checking whether the communication setting
      // itself was supplied.
      get => includeCommunication;
      init => includeCommunication = value;
   }

   /// <summary>
   /// Include CommunicationParticipatingContact.
   /// </summary>
   public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact
   {
      get => includeCommunicationParticipatingContact;
      init => includeCommunicationParticipatingContact = value;
   }

   /// <summary>
   /// Include CommunicationParticipatingUser.
   /// </summary>
   public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser
   {
      get => includeCommunicationParticipatingUser;
      init => includeCommunicationParticipatingUser = value;
   }

   /// <summary>
   /// Include CommunicationRelatedMatter.
   /// </summary>
   public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter
   {
      get => includeCommunicationRelatedMatter;
      init => includeCommunicationRelatedMatter = value;
   }

   /// <summary>
   /// Include CommunicationRelatedDocumentFile.
   /// </summary>
   public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile
   {
      get => includeCommunicationRelatedDocumentFile;
      init => includeCommunicationRelatedDocumentFile = value;
   }

   /// <summary>
   /// Include CalendarEntry.
   /// </summary>
   public Include_CalendarEntry Include_CalendarEntry
   {
      // The calendar entry settings include a category relation that is declared before the
      // category setting itself. Both are independent fields, so the declaration order carries no
      // dependency.
      get => includeCalendarEntry;
      init => includeCalendarEntry = value;
   }

   /// <summary>
   /// Include CalendarEntryCategoryParticipatingCalendarEntry.
   /// </summary>
   public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry
   {
      get => includeCalendarEntryCategoryParticipatingCalendarEntry;
      init => includeCalendarEntryCategoryParticipatingCalendarEntry = value;
   }

   /// <summary>
   /// Include CalendarEntryRelatedMatter.
   /// </summary>
   public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter
   {
      get => includeCalendarEntryRelatedMatter;
      init => includeCalendarEntryRelatedMatter = value;
   }

   /// <summary>
   /// Include CalendarEntryParticipatingContact.
   /// </summary>
   public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact
   {
      get => includeCalendarEntryParticipatingContact;
      init => includeCalendarEntryParticipatingContact = value;
   }

   /// <summary>
   /// Include CalendarEntryParticipatingUser.
   /// </summary>
   public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
   {
      get => includeCalendarEntryParticipatingUser;
      init => includeCalendarEntryParticipatingUser = value;
   }

   /// <summary>
   /// Include CalendarEntryCategory.
   /// </summary>
   public Include_CalendarEntryCategory Include_CalendarEntryCategory
   {
      get => includeCalendarEntryCategory;
      init => includeCalendarEntryCategory = value;
   }

   /// <summary>
   /// Include DocumentFile.
   /// </summary>
   public Include_DocumentFile Include_DocumentFile
   {
      // The document settings span files, versions, version notes, content, folders, categories
      // and file custom fields. Only the content setting breaks the naming pattern the others
      // follow.
      get => includeDocumentFile;
      init => includeDocumentFile = value;
   }

   /// <summary>
   /// Include DocumentFileVersion.
   /// </summary>
   public Include_DocumentFileVersion Include_DocumentFileVersion
   {
      get => includeDocumentFileVersion;
      init => includeDocumentFileVersion = value;
   }

   /// <summary>
   /// Include DocumentFileVersionNote.
   /// </summary>
   public Include_DocumentFileVersionNote Include_DocumentFileVersionNote
   {
      get => includeDocumentFileVersionNote;
      init => includeDocumentFileVersionNote = value;
   }

   /// <summary>
   /// Include DocumentContent.
   /// </summary>
   public Include_DocumentContent_CachePath Include_DocumentContent
   {
      // Unlike its neighbours, this property is named Include_DocumentContent while its type is
      // Include_DocumentContent_CachePath. A search for the type name finds this property only
      // through its type. The field's inheritdoc cref points at the property name, not at the
      // type.
      get => includeDocumentContent;
      // The backing field is named after the property, not after the type, so renaming the type
      // alone leaves the field and property names unchanged.
      init => includeDocumentContent = value;
   }

   /// <summary>
   /// Include DocumentFolder.
   /// </summary>
   public Include_DocumentFolder Include_DocumentFolder
   {
      get => includeDocumentFolder;
      init => includeDocumentFolder = value;
   }

   /// <summary>
   /// Include DocumentCategory.
   /// </summary>
   public Include_DocumentCategory Include_DocumentCategory
   {
      get => includeDocumentCategory;
      init => includeDocumentCategory = value;
   }

   /// <summary>
   /// Include DocumentFileCustomFieldDefinition.
   /// </summary>
   public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition
   {
      get => includeDocumentFileCustomFieldDefinition;
      init => includeDocumentFileCustomFieldDefinition = value;
   }

   /// <summary>
   /// Include DocumentFileCustomFieldValue.
   /// </summary>
   public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue
   {
      get => includeDocumentFileCustomFieldValue;
      init => includeDocumentFileCustomFieldValue = value;
   }

   /// <summary>
   /// Include ArInvoice.
   /// </summary>
   public Include_ArInvoice Include_ArInvoice
   {
      // The receivables settings cover invoices, their related contacts and matters, payments and
      // payment allocations. Each is stored on its own, with no link between the invoice and
      // payment fields.
      get => includeArInvoice;
      init => includeArInvoice = value;
   }

   /// <summary>
   /// Include ArInvoiceRelatedContact.
   /// </summary>
   public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact
   {
      get => includeArInvoiceRelatedContact;
      init => includeArInvoiceRelatedContact = value;
   }

   /// <summary>
   /// Include ArInvoiceRelatedMatter.
   /// </summary>
   public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter
   {
      get => includeArInvoiceRelatedMatter;
      init => includeArInvoiceRelatedMatter = value;
   }

   /// <summary>
   /// Include ArPayment.
   /// </summary>
   public Include_ArPayment Include_ArPayment
   {
      get => includeArPayment;
      init => includeArPayment = value;
   }

   /// <summary>
   /// Include ArPaymentAllocation.
   /// </summary>
   public Include_ArPaymentAllocation Include_ArPaymentAllocation
   {
      get => includeArPaymentAllocation;
      init => includeArPaymentAllocation = value;
   }

   /// <summary>
   /// Include Reminder.
   /// </summary>
   public Include_Reminder Include_Reminder
   {
      // The reminder settings name participating users, contacts and email addresses, and related
      // task and calendar entries. All of them read their own field only.
      get => includeReminder;
      init => includeReminder = value;
   }

   /// <summary>
   /// Include ReminderParticipatingUser.
   /// </summary>
   public Include_ReminderParticipatingUser Include_ReminderParticipatingUser
   {
      get => includeReminderParticipatingUser;
      init => includeReminderParticipatingUser = value;
   }

   /// <summary>
   /// Include ReminderParticipatingContact.
   /// </summary>
   public Include_ReminderParticipatingContact Include_ReminderParticipatingContact
   {
      get => includeReminderParticipatingContact;
      init => includeReminderParticipatingContact = value;
   }

   /// <summary>
   /// Include ReminderParticipatingEmailAddress.
   /// </summary>
   public Include_ReminderParticipatingEmailAddress Include_ReminderParticipatingEmailAddress
   {
      get => includeReminderParticipatingEmailAddress;
      init => includeReminderParticipatingEmailAddress = value;
   }

   /// <summary>
   /// Include ReminderRelatedTaskEntry.
   /// </summary>
   public Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry
   {
      get => includeReminderRelatedTaskEntry;
      init => includeReminderRelatedTaskEntry = value;
   }

   /// <summary>
   /// Include ReminderRelatedCalendarEntry.
   /// </summary>
   public Include_ReminderRelatedCalendarEntry Include_ReminderRelatedCalendarEntry
   {
      get => includeReminderRelatedCalendarEntry;
      init => includeReminderRelatedCalendarEntry = value;
   }

   /// <summary>
   /// Include TimeActivityTemplate.
   /// </summary>
   public Include_TimeActivityTemplate Include_TimeActivityTemplate
   {
      // The template settings for time, expense and fee activities are declared before the
      // matching activity settings. The record keeps them as six separate fields, and none falls
      // back to another.
      get => includeTimeActivityTemplate;
      init => includeTimeActivityTemplate = value;
   }

   /// <summary>
   /// Include ExpenseActivityTemplate.
   /// </summary>
   public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate
   {
      get => includeExpenseActivityTemplate;
      init => includeExpenseActivityTemplate = value;
   }

   /// <summary>
   /// Include FeeActivityTemplate.
   /// </summary>
   public Include_FeeActivityTemplate Include_FeeActivityTemplate
   {
      get => includeFeeActivityTemplate;
      init => includeFeeActivityTemplate = value;
   }

   /// <summary>
   /// Include TimeActivity.
   /// </summary>
   public Include_TimeActivity Include_TimeActivity
   {
      get => includeTimeActivity;
      init => includeTimeActivity = value;
   }

   /// <summary>
   /// Include ExpenseActivity.
   /// </summary>
   public Include_ExpenseActivity Include_ExpenseActivity
   {
      get => includeExpenseActivity;
      init => includeExpenseActivity = value;
   }

   /// <summary>
   /// Include FeeActivity.
   /// </summary>
   public Include_FeeActivity Include_FeeActivity
   {
      get => includeFeeActivity;
      init => includeFeeActivity = value;
   }

   /// <summary>
   /// Include TaskEntryCategory.
   /// </summary>
   public Include_TaskEntryCategory Include_TaskEntryCategory
   {
      // As with calendar entries, the task category relation comes before the task entry setting
      // itself. Order here carries no meaning beyond the generated printing.
      get => includeTaskEntryCategory;
      init => includeTaskEntryCategory = value;
   }

   /// <summary>
   /// Include TaskEntryCategoryParticipatingTaskEntry.
   /// </summary>
   public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry
   {
      get => includeTaskEntryCategoryParticipatingTaskEntry;
      init => includeTaskEntryCategoryParticipatingTaskEntry = value;
   }

   /// <summary>
   /// Include TaskEntry.
   /// </summary>
   public Include_TaskEntry Include_TaskEntry
   {
      get => includeTaskEntry;
      init => includeTaskEntry = value;
   }

   /// <summary>
   /// Include TaskEntryRelatedMatter.
   /// </summary>
   public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter
   {
      get => includeTaskEntryRelatedMatter;
      init => includeTaskEntryRelatedMatter = value;
   }

   /// <summary>
   /// Include TaskEntryAssignedToContact.
   /// </summary>
   public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact
   {
      get => includeTaskEntryAssignedToContact;
      init => includeTaskEntryAssignedToContact = value;
   }

   /// <summary>
   /// Include TaskEntryAssignedToUser.
   /// </summary>
   public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser
   {
      get => includeTaskEntryAssignedToUser;
      init => includeTaskEntryAssignedToUser = value;
   }

   /// <summary>
   /// Include TextSnippet.
   /// </summary>
   public Include_TextSnippet Include_TextSnippet
   {
      // The text snippet setting and its assigned-user relation are adjacent but independent.
      // Leaving the snippet setting at its default does not clear the relation setting.
      get => includeTextSnippet;
      init => includeTextSnippet = value;
   }

   /// <summary>
   /// Include TextSnippetAssignedToUser.
   /// </summary>
   public Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser
   {
      get => includeTextSnippetAssignedToUser;
      init => includeTextSnippetAssignedToUser = value;
   }

   /// <summary>
   /// Include RateClass.
   /// </summary>
   public Include_RateClass Include_RateClass
   {
      // The rate class settings cover the class itself, participating users and the matters it is
      // assigned to. Each can be supplied without the others.
      get => includeRateClass;
      init => includeRateClass = value;
   }

   /// <summary>
   /// Include RateClassParticipatingUser.
   /// </summary>
   public Include_RateClassParticipatingUser Include_RateClassParticipatingUser
   {
      get => includeRateClassParticipatingUser;
      init => includeRateClassParticipatingUser = value;
   }

   /// <summary>
   /// Include RateClassAssignedToMatter.
   /// </summary>
   public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter
   {
      get => includeRateClassAssignedToMatter;
      init => includeRateClassAssignedToMatter = value;
   }

   /// <summary>
   /// Include CustomObjectDefinition.
   /// </summary>
   public Include_CustomObjectDefinition Include_CustomObjectDefinition
   {
      // The custom object definition and instance settings, and the instance relations to contacts
      // and matters, are four separate fields. Any of them may be left at its default.
      get => includeCustomObjectDefinition;
      init => includeCustomObjectDefinition = value;
   }

   /// <summary>
   /// Include CustomObjectInstance.
   /// </summary>
   public Include_CustomObjectInstance Include_CustomObjectInstance
   {
      get => includeCustomObjectInstance;
      init => includeCustomObjectInstance = value;
   }

   /// <summary>
   /// Include CustomObjectInstanceRelatedContact.
   /// </summary>
   public Include_CustomObjectInstanceRelatedContact Include_CustomObjectInstanceRelatedContact
   {
      get => includeCustomObjectInstanceRelatedContact;
      init => includeCustomObjectInstanceRelatedContact = value;
   }

   /// <summary>
   /// Include CustomObjectInstanceRelatedMatter.
   /// </summary>
   public Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter
   {
      get => includeCustomObjectInstanceRelatedMatter;
      init => includeCustomObjectInstanceRelatedMatter = value;
   }

   /// <summary>
   /// Include Tag.
   /// </summary>
   public Include_Tag Include_Tag
   {
      // The tag setting and its contact and matter relation settings follow the same
      // one-field-per-setting pattern as every group above.
      get => includeTag;
      init => includeTag = value;
   }

   /// <summary>
   /// Include TagRelatedContact.
   /// </summary>
   public Include_TagRelatedContact Include_TagRelatedContact
   {
      get => includeTagRelatedContact;
      init => includeTagRelatedContact = value;
   }

   /// <summary>
   /// Include TagRelatedMatter.
   /// </summary>
   public Include_TagRelatedMatter Include_TagRelatedMatter
   {
      get => includeTagRelatedMatter;
      init => includeTagRelatedMatter = value;
   }

   /// <summary>
   /// Include Error.
   /// </summary>
   public Include_Error Include_Error
   {
      // The error setting is the last field the record holds. Like every other setting, it is
      // passed to the engine only through this instance in InvokeAsync.
      get => includeError;
      // To add a setting after this one, declare another readonly field and a property with both a
      // getter and an init accessor. The generated equality, hashing and printing then include it
      // without any further change.
      init => includeError = value;
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="MigrationEngineOptions"></see> object.
   /// </summary>
   public MigrationEngineOptions()
      : base()
   {
   }

   /// <inheritdoc/>
   public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
      => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
