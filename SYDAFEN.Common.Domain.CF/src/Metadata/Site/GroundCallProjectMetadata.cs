/*
 * Gives the Ground Call Project title a single described field, ProjectName, with the label
 * Project Name.
 */
using SYDAFEN.Common.Domain.Metadata.Core;

namespace SYDAFEN.Common.Domain.Metadata.Site
{
  public class GroundCallProjectMetadata : BaseClassMetadata
  {
    public GroundCallProjectMetadata()
      : base("Ground Call Project")
    { }

    public PropertyMetadata ProjectName
    {
      get { return new PropertyMetadata {Name = "Project Name", Property = "ProjectName"}; }
    }
  }
}
