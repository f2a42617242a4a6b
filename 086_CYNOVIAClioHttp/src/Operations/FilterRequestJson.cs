/*
 * Abstract RequestJson subtype that the filter records here derive from.
 */
namespace CYNOVIA.Clio.Http.Operations;

public abstract record FilterRequestJson : RequestJson;
