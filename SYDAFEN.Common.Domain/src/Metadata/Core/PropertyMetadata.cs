/*
 * Describes one entity property for validation and display: length, numeric kind, bounds, default
 * value, nullability and lookup source. Setting LookupSource or CharType keeps the Upper character
 * flag on whenever a lookup source is present. Name falls back to Property when it is left blank.
 */
namespace SYDAFEN.Common.Domain.Metadata.Core {
	//--- Usings --------------------------------------------------------

	using System;
	using SYDAFEN.Common.Domain.Core;
	using SYDAFEN.Common.Utility.BaseClass;
	using SYDAFEN.Common.Utility.Lookup;
	using SYDAFEN.Common.Utility.Numerics;
	using SYDAFEN.Common.Utility.Strings;

	public class PropertyMetadata : Disposable, IPropertyMetadata {
		private CharType? _charType;
		private string _lookupSource;
		private string _name;

		//--- Constructors ---------------------------------------------------

		public PropertyMetadata() {
			// By default a property may keep its type's default value; metadata that forbids it
			// turns this on explicitly.
			DefaultNotAllowed = false;
		}

		/// <summary>
		/// CharType is copied before LookupSource, so the lookup rule runs again on the copy.
		/// Reading metadata.Name applies the source's fallback, so a source that only has Property
		/// "Scar" yields a copy named "Scar".
		/// </summary>
		protected PropertyMetadata(PropertyMetadata metadata) {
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

		//--- Public properties ----------------------------------------------

		public CharType? CharType {
			get { return _charType; }
			set {
				_charType = value;
				SetToUpperIfHasLookupSource();
			}
		}
		public Boolean DefaultNotAllowed { get; set; }
		public Object DefaultValue { get; set; }
		public SiteVisitFilter Filter { get; set; }
		public Boolean HasDefaultValue => DefaultValue != null;
		public Boolean IsNullable { get; set; }
		public virtual LookupFilter LookupFilter { get; set; }
		
		public virtual string LookupSource {
			get { return _lookupSource; }
			set {
				_lookupSource = value;
				SetToUpperIfHasLookupSource();
			}
		}

		public Int32? MaxLen { get; set; }
		public Object Maximum { get; set; }
		public Object Minimum { get; set; }

		public String Name {
			get {
				// When no usable name was set, Property is stored into _name and returned. Later
				// changes to Property therefore do not alter a Name that has already been read.
				if (_name.IsNullOrWhiteSpace())
					_name = Property;
				return _name;
			}
			set { _name = value; }
		}
		public Numeric? NumericType { get; set; }

		public String Property { get; set; }

		//--- Private instance methods ---------------------------------------

		private void SetToUpperIfHasLookupSource() {
			// Example: LookupSource "Scar" with a null CharType gives Upper, and with another flag
			// already set Upper is OR-ed in. Assigning CharType re-enters this method through the
			// setter, which then finds Upper present and stops. Setting LookupSource back to null
			// does not remove Upper.
			if (LookupSource != null && CharType == null)
				CharType = SYDAFEN.Common.Utility.Strings.CharType.Upper;
			else if (LookupSource != null && (CharType & SYDAFEN.Common.Utility.Strings.CharType.Upper) == 0)
				CharType = CharType | SYDAFEN.Common.Utility.Strings.CharType.Upper;
		}

		//--- Disposable overrides -------------------------------------------

		protected override void OnDisposing() {
		}

	} // PropertyMetadata
} // SYDAFEN.Common.Domain.Metadata.Core
