/*
 * Persistable crew member record tied to a site, with certification and responsibility collections
 * and a derived full name. Map loads only the scalar fields from a positional result row, after
 * the base fields. It reads the Ordinal 1 to 4 fields in ordinal order, then the remaining [Field]
 * properties in declaration order. Reference properties and FullName are not loaded.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
  [Entity]
  class CrewMember : EntityData
  {
    
    #region Constructors
    
    /// <summary>
    /// Both collections start empty rather than null, so items can be added straight after
    /// construction.
    /// </summary>
    public CrewMember()
    {
      Certifications = new List<CrewMemberCertification>();
      Responsibilities = new List<CrewMemberResponsibility>();
    }
    
    #endregion

    [Field(Length = 500)]
    public String Address { get; set; }

    [Reference]
    public ICollection<CrewMemberCertification> Certifications { get; set; }   

    [Field(Length = 50)]
    public String EmailAddress { get; set; }

    [Field(Ordinal = 1, Length = 50, AllowsNulls = false)]
    public String FirstName { get; set; }

    /// <summary>
    /// Derived from the two names and carries no Field attribute. A null name formats as empty, so
    /// FirstName "Ann" with a null LastName gives "Ann ".
    /// </summary>
    public String FullName { get { return String.Format("{0} {1}", FirstName, LastName); } }

    [Field(Ordinal = 4, Length = 4, AllowsNulls = false)]
    public String Initials { get; set; }

    [Field(Ordinal = 2, Length = 50, AllowsNulls = false)]
    public String LastName { get; set; }

    [Field(Ordinal = 3, Length = 1)]
    public String MiddleInitial { get; set; }

    [Reference]
    public ICollection<CrewMemberResponsibility> Responsibilities { get; set; }    

    [Reference]
    public Site Site { get; set; }

    [Field]
    public Guid SiteId { get; set; }    

    [Field(Length = 10)]
    public String Telephone { get; set; }    
    
    #region EntityData Members

    public override int Map(params object[] results)
    {
      var c = base.Map(results);
      // FirstName, LastName and Initials (AllowsNulls = false) and the Guid SiteId are cast
      // directly, while the other four pass through DbNullable. Starting at n from base.Map, eight
      // values are read and n + 8 is returned.
      FirstName = (String) results[c++];
      LastName = (String) results[c++];
      MiddleInitial = (String) results[c++].DbNullable();
      Initials = (String) results[c++];
      Address = (String) results[c++].DbNullable();
      EmailAddress = (String) results[c++].DbNullable();
      SiteId = (Guid) results[c++];
      Telephone = (string) results[c++].DbNullable();
      
      return c;
    }

    #endregion
  }
}
