/*
 * Plain data types describe CD/DVD drives and burn jobs, and none of them contains any logic.
 * BurnerIniformation holds a snapshot of one drive. Each drive property is stored as a value next
 * to a BurnerException slot and a general Exception slot, so a query that failed can be recorded
 * beside those that succeeded. BurnersIniformation, TaskState and TaskComplete derive from
 * EventArgs, so they can be passed as event payloads: a list of drive snapshots, a progress
 * report, and the end of a task. TaskDef pairs a flag for each operation with that operation's
 * parameter object.
 */
using System;
using System.Collections.Generic;
using AlnoZa.DiscBurnerApi;
using AlnoZa.DiscBurnerApi.BurningState;
using AlnoZa.DiscBurnerApi.DiscProperties;
using AlnoZa.DiscBurnerApi.Defs;
using AlnoZa.DiscBurnerApi.InputParams;

namespace AlnoZa.BurnUtils
{
    /// <summary>
    /// An unset value field keeps its type default (false, null or the enum's zero value). A false
    /// here is therefore indistinguishable from a real "no" unless the matching exception slots are
    /// checked as well.
    /// </summary>
    public class BurnerIniformation
    {
      public IDeviceInfo DeviceInfo;
      public BurnerException  DeviceInfoBurnerException;
      public Exception DeviceInfoException;

      public bool IsBurnerBusy;
      public string DeviceLetter;

      public bool IsDiscInserted;
      public BurnerException IsDiscInsertedBurnerException;
      public Exception IsDiscInsertedException;

      public bool IsInsertedDiscBlank;
      public BurnerException IsInsertedDiscBlankBurnerException;
      public Exception IsInsertedDiscBlankException;

      public bool IsInsertedDiscSupported;
      public BurnerException IsInsertedDiscSupportedBurnerException;
      public Exception IsInsertedDiscSupportedException;

      public bool IsInsertedMediaSupportMultisession;
      public BurnerException IsInsertedMediaSupportMultisessionBurnerException;
      public Exception IsInsertedMediaSupportMultisessionException;

      public bool CanWriteDisc;
      public BurnerException CanWriteDiscBurnerException;
      public Exception CanWriteDiscException;

      public BurnMediaPhysicalType InsertedDiscRecorderType;
      public BurnerException InsertedDiscRecorderTypeBurnerException;
      public Exception InsertedDiscRecorderTypeException;

      public IList<BurnDataMediaState> CurrentMediaState;
      public BurnerException CurrentMediaStateBurnerException;
      public Exception CurrentMediaStateException;
      
      public IList<DiscWriteSpeedInfo> MediaWriteSpeeds;
      public BurnerException MediaWriteSpeedsBurnerException;
      public Exception MediaWriteSpeedsException;
      
      public DiscSizeInfo DiscSize;
      public BurnerException DiscSizeBurnerException;
      public Exception DiscSizeException;

      /// <summary>
      /// Both flags start false, so a new snapshot counts as neither a valid burner nor a valid
      /// disc until code sets them.
      /// </summary>
      public bool IsBurnerValid = false;
      public bool IsDiscValid = false;

      /// <summary>
      /// Starts null and, unlike the queried properties, has no exception slots beside it.
      /// </summary>
      public DiscResolution discResolution = null;
    }
    /// <summary>
    /// The list is an event payload for many drive snapshots at once.
    /// </summary>
    public class BurnersIniformation : EventArgs
    {
      public List<BurnerIniformation> ListBurnerIniformation;
      /// <summary>
      /// Only the reference is stored, not a copy, so later changes to the caller's list show
      /// through ListBurnerIniformation.
      /// </summary>
      public BurnersIniformation(List<BurnerIniformation> listBurnerIniformation)
      {
        ListBurnerIniformation = listBurnerIniformation;
      }
    }
    /// <summary>
    /// Each operation is described by a flag and a parameter object. The constructor accepts any
    /// combination of flags, and a parameter object may be null whether or not its flag is set.
    /// </summary>
    public class TaskDef
    {
      public int NomBurner;
      public bool NeedUpdateBurners;

      //erase
      public bool NeedErasing;
      public InputParamsToErase InputParamsToErase;

      //files
      public bool NeedWritingFiles;
      public InputParamsToBurnFiles InputParamsToBurnFiles;

      //iso
      public bool NeedWritingIso;
      public InputParamsToBurnIso InputParamsToBurnIso;

      //tracks
      public bool NeedWritingTrackAtOnce;
      public InputParamsToBurnTrackAtOnce InputParamsToBurnTrackAtOnce;

      //discAtOnce
      public bool NeedWritingDiscAtOnce;
      public InputParamsToBurnDiscAtOnce InputParamsToBurnDiscAtOnce;

      /// <summary>
      /// The arguments come in the same pair order as the fields (erase, files, iso, track-at-once,
      /// disc-at-once). The update flag comes before the burner number, while the fields declare
      /// them the other way round.
      /// </summary>
      public TaskDef(
        bool needUpdateBurners,
        int nomBurner,
        //erase
        bool needErasing,
        InputParamsToErase inputParamsToErase,
        //files
        bool needWritingFiles,
        InputParamsToBurnFiles inputParamsToBurnFiles,
        //iso
        bool needWritingIso,
        InputParamsToBurnIso inputParamsToBurnIso,
        //tracks
        bool needWritingTrackAtOnce,
        InputParamsToBurnTrackAtOnce inputParamsToBurnTrackAtOnce,
        //discAtOnce
        bool needWritingDiscAtOnce,
        InputParamsToBurnDiscAtOnce inputParamsToBurnDiscAtOnce)
      {
        this.NeedUpdateBurners = needUpdateBurners;
        this.NomBurner = nomBurner;

        //erase
        this.NeedErasing = needErasing;
        this.InputParamsToErase = inputParamsToErase;

        //files
        this.NeedWritingFiles = needWritingFiles;
        this.InputParamsToBurnFiles = inputParamsToBurnFiles;

        //iso
        this.NeedWritingIso = needWritingIso;
        this.InputParamsToBurnIso = inputParamsToBurnIso;

        //tracks
        this.NeedWritingTrackAtOnce = needWritingTrackAtOnce;
        this.InputParamsToBurnTrackAtOnce = inputParamsToBurnTrackAtOnce;

        //discAtOnce
        this.NeedWritingDiscAtOnce = needWritingDiscAtOnce;
        this.InputParamsToBurnDiscAtOnce = inputParamsToBurnDiscAtOnce;
      }
    }
    
    
  /// <summary>
  /// Holds a TaskKind, a separate state object for each of files, track-at-once and disc-at-once
  /// burning, two exception slots and a cancel flag. All of them are stored exactly as passed, with
  /// no check that they agree with TaskKind.
  /// </summary>
  public class TaskState : EventArgs
    {
      public BurnWriteActionType TaskKind;
      public BurningFilesState BurningFilesState;
      public BurningTrackAtOnceState BurningTrackAtOnceState;
      public BurningDiscAtOnceState BurningDiscAtOnceState;
      public BurnerException BurnerException;
      public Exception Exception;
      public bool Cancelled;
      public TaskState(
        BurnWriteActionType taskKind,
        BurningFilesState burningFilesState,
        BurningTrackAtOnceState burningTrackAtOnceState,
        BurningDiscAtOnceState burningDiscAtOnceState,
        BurnerException burnerException,
        Exception exception,
        bool cancelled)
      {
        this.TaskKind = taskKind;
        this.BurningFilesState = burningFilesState;
        this.BurningTrackAtOnceState = burningTrackAtOnceState;
        this.BurningDiscAtOnceState = burningDiscAtOnceState;
        this.BurnerException = burnerException;
        this.Exception = exception;
        this.Cancelled = cancelled;
      }
    }

    /// <summary>
    /// Carries only whether the task was cancelled, with no result or exception.
    /// </summary>
    public class TaskComplete : EventArgs
    {
      public bool Cancelled;
      public TaskComplete(bool cancelled)
      {
        this.Cancelled = cancelled;
      }
    }
}
