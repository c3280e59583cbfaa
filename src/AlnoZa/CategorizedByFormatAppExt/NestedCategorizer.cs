using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.Utils;

namespace AlnoZa.CategorizedByFormatAppExt
{
	/// <summary>
	/// How an app extender hands the category actions of the preset editor to the category helper
	/// it nests.
	/// </summary>
	public static class NestedCategorizer
	{
		/// <summary>
		/// null for an action that is not the helper's.
		/// </summary>
		public static object DoAction(AppExtender helper, Defs.ACT action, Form form, object obj1, object obj2, ILogWriter log, IPropMan propman)
		{
			if (action < Defs.ACT.ActFormLoad)
			{
				return null;
			}
			// The helper works on the controls of the form it was given at Init.
			if (action == Defs.ACT.ActFormLoad)
			{
				helper.Init(log, form, null, null, propman, null);
			}
			return helper.DoAction(action, form, obj1, obj2);
		}
	}
}
