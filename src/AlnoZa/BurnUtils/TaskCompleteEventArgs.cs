/*
 * Event data reporting which burn write action finished and whether it was cancelled, both set by
 * the constructor.
 */
using System;

using AlnoZa.DiscBurnerApi.Defs;

namespace AlnoZa.BurnUtils
{
    public class TaskCompleteEventArgs : EventArgs
    {
        private BurnWriteActionType taskKind;
        /// <summary>
        /// Unlike TaskKind, this is a writable public field, so any holder can change it after
        /// construction.
        /// </summary>
        public bool Cancelled;

        public BurnWriteActionType TaskKind
        {
            get { return this.taskKind; }
        }

        public TaskCompleteEventArgs (BurnWriteActionType taskKind, bool cancelled)
        {
            this.taskKind = taskKind;
            this.Cancelled = cancelled;
        }
    }
}
