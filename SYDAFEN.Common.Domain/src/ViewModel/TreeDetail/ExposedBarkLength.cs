/*
 * Gives a single nullable float its own type; the value, placeholder flag and name lookup all come
 * from FloatObject.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.ViewModel.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.ViewModel.TreeDetail
{
	public class ExposedBarkLength : FloatObject
	{
	}
}
