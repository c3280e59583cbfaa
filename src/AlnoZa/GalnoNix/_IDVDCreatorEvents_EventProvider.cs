/*
 * Lets managed handlers subscribe to the COM object's Progress event through connection points.
 * The constructor keeps the object's IConnectionPointContainer, and the first add looks up the
 * connection point. Each added handler gets its own _IDVDCreatorEvents_SinkHelper, registered with
 * Advise. Removing the last handler releases the connection point, so the next add looks it up
 * again, and both accessors lock on the provider instance.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Collections;
using System.Runtime.InteropServices;

namespace AlnoZa.GalnoNix
{
	internal sealed partial class _IDVDCreatorEvents_EventProvider : _IDVDCreatorEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink per added handler in add order, and is null before the first add and
		/// after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint pCP = null;
			Guid riid = new Guid(new byte[]
			{
				57,
				114,
				182,
				221,
				167,
				37,
				91,
				74,
				152,
				80,
				187,
				241,
				196,
				53,
				169,
				176
			});
			// A failing HRESULT from the lookup surfaces as an exception.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			this.m_ConnectionPoint = (IConnectionPoint)pCP;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IDVDCreatorEvents_ProgressEventHandler Progress
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					
					_IDVDCreatorEvents_SinkHelper sink = new _IDVDCreatorEvents_SinkHelper();
					
					int cookie;
					// Advise runs before the delegate is stored, so a callback arriving in between
					// finds m_ProgressDelegate null and the sink ignores it.
					this.m_ConnectionPoint.Advise(sink, out cookie);
					sink.m_dwCookie = cookie;
					sink.m_ProgressDelegate = value;

					this.m_aEventSinkHelpers.Add(sink);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IDVDCreatorEvents_SinkHelper sink = (_IDVDCreatorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Only the first matching sink is removed, so a handler added twice
							// needs two removes.
							if (sink.m_ProgressDelegate != null && sink.m_ProgressDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
								// count was read before RemoveAt, so 1 means the list is now
								// empty; with two handlers, the first remove keeps the connection
								// point and the second releases it.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public _IDVDCreatorEvents_EventProvider(object ContainerObject)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)ContainerObject;
		}

		public void Dispose()
		{
			// Invokes Finalize on this instance through reflection, then suppresses the
			// collector's finalization so it does not run again.
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
