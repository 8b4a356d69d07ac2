using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Core
{
  /// <summary>
  /// Property metadata.
  /// </summary>
  public class PropertyMetadata : Disposable, IPropertyMetadata
  {
    #region Fields (3)

    private CharType? _charType;
    private string _lookupSource;
    private string _name;

    #endregion Fields

    #region Constructors (2)

    /// <summary>
    /// Defaults are allowed unless a caller sets this to true.
    /// </summary>
    public PropertyMetadata()
    {
      DefaultNotAllowed = false;
    }

    /// <summary>
    /// Copy constructor. Filter is not copied and is left null.
    /// </summary>
    protected PropertyMetadata(PropertyMetadata metadata)
    {
      DefaultNotAllowed = metadata.DefaultNotAllowed;
      CharType = metadata.CharType;
      LookupSource = metadata.LookupSource;
      IsNullable = metadata.IsNullable;
      Maximum = metadata.Maximum;
      MaxLen = metadata.MaxLen;
      Minimum = metadata.Minimum;
      Property = metadata.Property;
      Name = metadata.Name;
      NumericType = metadata.NumericType;
      LookupFilter = metadata.LookupFilter;
      DefaultValue = metadata.DefaultValue;
    }

    #endregion Constructors

    #region Properties (2)

    public object Maximum { get; set; }

    public object Minimum { get; set; }

    #endregion Properties

    #region Interface: IPropertyMetadata

    /// <summary>
    /// If the property should be forced to upper case (CharType.Alpha = to force will be CharType.UpperAlpha)
    /// </summary>
    public CharType? CharType
    {
      get
      {
        return _charType;
      }
      set
      {
        _charType = value;

        // After a change to CharType, Upper is forced back on when a lookup is present, so lookup
        // fields always compare in upper case.
        SetToUpperIfHasLookupSource();
      }
    }

    public bool DefaultNotAllowed { get; set; }

    public object DefaultValue { get; set; }

    public SiteVisitFilter Filter { get; set; }

    public bool HasDefaultValue
    {
      get { return DefaultValue != null; }
    }

    public bool IsNullable { get; set; }

    /// <summary>
    /// Overrides the Lookup Source (used while additional criteria is required).
    /// </summary>
    public virtual LookupFilter LookupFilter { get; set; }

    /// <summary>
    /// Source of the Lookup Routines for the given column
    /// </summary>
    public virtual string LookupSource
    {
      get
      {
        return _lookupSource;
      }
      set
      {
        _lookupSource = value;

        SetToUpperIfHasLookupSource();
      }
    }

    /// <summary>
    /// Maxlength of the values.
    /// </summary>
    public int? MaxLen { get; set; }

    /// <summary>
    /// Metadata Property name as exposed by "domain" to assist UIs with presenting column "names"
    /// </summary>
    public string Name
    {
      get
      {
        // When no name is given, the Property name is used and saved in _name; a null or
        // whitespace Property leaves it empty and it is tried again on the next read.
        return _name.IsNullOrWhiteSpace()
          ? _name = Property
          : _name;
      }
      set
      {
        _name = value;
      }
    }

    public Numeric? NumericType { get; set; }

    public string Property { get; set; }

    #endregion Interface: IPropertyMetadata

    #region Methods

    protected override void OnDisposing()
    {
    }

    /// <summary>
    /// Any field with a lookup must have the Upper flag. A null CharType becomes plain Upper;
    /// otherwise Upper is ORed into the flags already set.
    /// </summary>
    private void SetToUpperIfHasLookupSource()
    {
      if (LookupSource != null)
      {
        if (CharType == null)
        {
          // Setting CharType calls this method again; the Upper flag is now present, so the second
          // call changes nothing and stops.
          CharType = SYDAFEN.Common.Utility.Strings.CharType.Upper;
        }
        else if ((CharType.Value & SYDAFEN.Common.Utility.Strings.CharType.Upper) == 0)
        {
          CharType |= SYDAFEN.Common.Utility.Strings.CharType.Upper;
        }
      }
    }

    #endregion Methods
  }
}
