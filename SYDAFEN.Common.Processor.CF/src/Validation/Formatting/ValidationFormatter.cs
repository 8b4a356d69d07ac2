/*
 * Builds the text shown for a validation failure by prefixing the message with the instance's
 * short display name and, for property validations with metadata, a label for the first listed
 * property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Formatting {
  public class ValidationFormatter : IValidationFormatter {
    public string Format( IDisplayProvider displayProvider, IPropertiesProvider propertiesProvider, string message,
                          BaseValidation validation, IEnumerable<ISelfTracking> list, ISelfTracking instance,
                          object property ) {
      Type instanceType = instance.GetType();
      IDisplay display = displayProvider[ instanceType ];
      string viewModelName = display.ShortName( instance );
      // Example: short name "Tree 5", a PropertyMetadata named "Crown\r\nClass" and message "Too
      // low" give "Tree 5 - Crown Class - Too low". With no matching property the raw property
      // name is used, and a match with null metadata adds no label. An empty Properties list makes
      // First() throw.
      if ( ( validation.Type == ValidationType.Property ) && ( display.Metadata != null ) ) {
        IEnumerable<PropertyAttributeInfo> info = propertiesProvider[ display.Metadata.GetType() ];
        PropertyInfo propertyInfo =
          info.Select( x => x.Property ).SingleOrDefault( x => x.Name == validation.Properties.First() );
        if ( propertyInfo != null ) {
          var pm = Reflector.GetValue<PropertyMetadata>( display.Metadata, propertyInfo );
          viewModelName = ( pm != null ) ? string.Format( "{0} - {1}", viewModelName, pm.Name.Replace( "\r\n", " " ) ) : viewModelName;
        } else
          viewModelName = string.Format( "{0} - {1}", viewModelName, validation.Properties.First() );
      }
      return string.Format( "{0} - {1}", viewModelName, message );
    }

    public IEnumerable<string> ValidationIds {
      get { return null; }
    }
  }
}
