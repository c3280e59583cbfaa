/*
 * WorkerBase is a BackgroundWorker that is its own bgw and runs the overridable bgw_DoWork.
 * Progress and item notices raised through bgw_ProgressChanged and itemProcessedHandler are posted
 * to the synchronization context captured in the constructor. Completion is re-raised as
 * completedEvent with the job's own cancelled flag. The setters only store the progress display,
 * resources and logger for the job to use.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Threading;
using AlnoZa.AppFxApi;
using AlnoZa.AVConverterApi;
using AlnoZa.Utils;

namespace AlnoZa.AppFx
{
	/// <summary>
	/// The background worker of a job: bgw is the worker itself and runs bgw_DoWork. Progress and
	/// item events reach the thread that created it; completedEvent reports Cancelled when the job
	/// set cancelled.
	/// </summary>
	public class WorkerBase : BackgroundWorker
	{
		protected BackgroundWorker bgw;
		protected IProgressDlg iprogress;
		protected ILogWriter log;
		protected bool cancelled;
		protected ResourceManager resman;
		protected ResourceManager commonResman;

		private readonly SynchronizationContext context;

		public event EventHandler<RunWorkerCompletedEventArgs> completedEvent;
		public event EventHandler<ProgressChangedEventArgs> progressChangedEvent;
		public event EventHandler<ItemProcessedEventArgs> itemProcessedEvent;

		public WorkerBase()
		{
			bgw = this;
			// The context is captured when the worker is constructed. A worker made on a UI thread
			// posts there; without a current context, the default one posts to the thread pool.
			context = SynchronizationContext.Current ?? new SynchronizationContext();
			DoWork += bgw_DoWork;
			RunWorkerCompleted += (sender, e) =>
			{
				if (completedEvent != null)
				{
					// Cancelled comes from the cancelled field, not from the BackgroundWorker's
					// flag. Result is read only when Error is null, because reading it after an
					// error throws.
					completedEvent(this, new RunWorkerCompletedEventArgs(e.Error == null ? e.Result : null, e.Error, cancelled));
				}
			};
		}

		protected virtual void bgw_DoWork(object sender, DoWorkEventArgs e)
		{
		}

		protected void bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The event field is read when the post runs, so handlers attached after the call are
			// still reached.
			context.Post(state => { if (progressChangedEvent != null) progressChangedEvent(this, e); }, null);
		}

		protected void itemProcessedHandler(object sender, ItemProcessedEventArgs e)
		{
			context.Post(state => { if (itemProcessedEvent != null) itemProcessedEvent(this, e); }, null);
		}

		public void SetIProgress(IProgressDlg iprogress)
		{
			this.iprogress = iprogress;
		}

		public void SetResourceManagers(ResourceManager resman, ResourceManager commonResman)
		{
			this.resman = resman;
			this.commonResman = commonResman;
		}

		public void Cancel()
		{
			// CancelAsync only requests cancellation. completedEvent reports Cancelled only if the
			// job sets cancelled.
			CancelAsync();
		}

		public void SetLogger(ILogWriter log)
		{
			this.log = log;
		}
	}
}
