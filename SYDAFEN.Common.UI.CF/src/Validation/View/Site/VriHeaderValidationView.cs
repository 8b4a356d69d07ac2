/*
 * Abstract validation view naming its view "Vri Header"; subclasses supply the validated Type.
 */
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
	public abstract class VriHeaderValidationView : IValidationView
	{
		public abstract System.Type Type { get; }
		public virtual string View { get { return "Vri Header"; } }
	}
}
