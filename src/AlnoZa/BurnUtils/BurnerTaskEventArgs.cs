/*
 * EventArgs subclass whose constructor copies each of its seven arguments into the same-named
 * public field. The three burning-state fields are stored independently of TaskKind, so nothing
 * here ties a state field to the kind of task.
 */
using System;
using AlnoZa.DiscBurnerApi.BurningState;
using AlnoZa.DiscUtils;

namespace AlnoZa.BurnUtils
{
	public class BurnerTaskEventArgs : System.EventArgs
	{
		public ActionType TaskKind;
		public BurningFilesState BurningFilesState;
		public BurningTrackAtOnceState BurningTrackAtOnceState;
		public BurningDiscAtOnceState BurningDiscAtOnceState;
		public AlnoZa.DiscBurnerApi.BurnerException BurnerException;
		public Exception Exception;
		public bool Cancelled;
		/// <summary>
		/// No argument is checked, so null states or exceptions pass straight through to the
		/// fields.
		/// </summary>
		public BurnerTaskEventArgs(
			ActionType taskKind,
			BurningFilesState burningFilesState,
			BurningTrackAtOnceState burningTrackAtOnceState,
			BurningDiscAtOnceState burningDiscAtOnceState,
			AlnoZa.DiscBurnerApi.BurnerException burnerException,
			Exception exception,
			bool cancelled)
		{
			TaskKind = taskKind;
			BurningFilesState = burningFilesState;
			BurningTrackAtOnceState = burningTrackAtOnceState;
			BurningDiscAtOnceState = burningDiscAtOnceState;
			BurnerException = burnerException;
			Exception = exception;
			Cancelled = cancelled;
		}
	}
}
