/*
 * EventArgs subclass whose constructor stores the caller's BurnerInfo list reference itself, not a
 * copy.
 */
using System;
using System.Collections.Generic;

namespace AlnoZa.BurnUtils
{
	public class BurnEventArgs : System.EventArgs
	{
		public List<BurnerInfo> BurnerInfoList;
		public BurnEventArgs(List<BurnerInfo> burnerInfoList)
		{
			BurnerInfoList = burnerInfoList;
		}
	}
}
