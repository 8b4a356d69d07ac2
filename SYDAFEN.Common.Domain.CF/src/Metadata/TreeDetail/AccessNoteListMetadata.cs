/*
 * Describes the access note list shown for a site, with a new PropertyMetadata built on each
 * getter call.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail
{
  public class AccessNoteListMetadata : ClassMetadata<IdSelfTrackingCollection<AccessNote>>
  {
    public AccessNoteListMetadata()
      : base("Access Note")
    {
    }

    public PropertyMetadata AccessNoteGrid
    {
      get
      {
        // Property here is the display text "Access Notes" with a space, matching Name rather than
        // an identifier.
        return new PropertyMetadata
                 {
                   IsNullable = true,
                   Name = "Access Notes",
                   Property = "Access Notes",
                 };
      }
    }

    public PropertyMetadata Site
    {
      get
      {
        // No Name is set, so Name falls back to "Site".
        return new PropertyMetadata
                 {
                   Property = "Site",
                 };
      }
    }

    public PropertyMetadata SiteId
    {
      get
      {
        // DefaultNotAllowed overrides the false value set by the PropertyMetadata constructor.
        return new PropertyMetadata
                 {
                   DefaultNotAllowed = true,
                   Name = "Site Id",
                   Property = "SiteId",
                 };
      }
    }
  }
}
