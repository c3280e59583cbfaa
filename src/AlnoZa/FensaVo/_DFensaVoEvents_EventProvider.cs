/*
 * Links .NET event handling to the native object's event source. The constructor keeps the wrapper
 * as a connection point container. Init must run afterwards to look up the event interface's
 * connection point and start an empty list of sink helpers.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CT = System.Runtime.InteropServices.ComTypes;

namespace AlnoZa.FensaVo
{
	internal sealed partial class _DFensaVoEvents_EventProvider : _DFensaVoEvents_Event, IDisposable
	{
		private CT.IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private CT.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			CT.IConnectionPoint iConnectionPoint = null;
			Guid riid = new Guid(new byte[]
			{
				68,
				173,
				99,
				230,
				53,
				47,
				12,
				71,
				148,
				108,
				58,
				249,
				131,
				21,
				12,
				96
			});
			// FindConnectionPoint throws a COMException if the container has no connection point
			// for this IID.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out iConnectionPoint);
			this.m_ConnectionPoint = (CT.IConnectionPoint)iConnectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public _DFensaVoEvents_EventProvider(object RCW)
		{
			this.m_ConnectionPointContainer = (CT.IConnectionPointContainer)RCW;
		}

		public void Dispose()
		{
			// Invokes Finalize on this instance by reflection, then suppresses finalization so the
			// collector does not run it again.
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
