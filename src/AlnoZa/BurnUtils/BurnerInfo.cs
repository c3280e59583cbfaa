/*
 * A method-free record of public fields describing one drive and its disc; most values are
 * declared beside a BurnerException field and an Exception field sharing their name prefix.
 * Nothing here assigns a field, so each holds its type's default until set: false for flags, null
 * for references and lists.
 */
using System;
using System.Collections.Generic;
using AlnoZa.DiscBurnerApi.Defs;
using AlnoZa.DiscBurnerApi.DiscProperties;

namespace AlnoZa.BurnUtils
{
	public class BurnerInfo
	{
		public AlnoZa.DiscBurnerApi.IDeviceInfo DeviceInfo;
		public AlnoZa.DiscBurnerApi.BurnerException DeviceInfoBurnerException;
		public Exception DeviceInfoException;

		/// <summary>
		/// Unlike the triples around it, IsBurnerBusy and DeviceLetter come with no exception
		/// fields.
		/// </summary>
		public bool IsBurnerBusy;

		public string DeviceLetter;

		public bool IsDiscInserted;
		public AlnoZa.DiscBurnerApi.BurnerException IsDiscInsertedBurnerException;
		public Exception IsDiscInsertedException;

		public bool IsInsertedDiscBlank;
		public AlnoZa.DiscBurnerApi.BurnerException IsInsertedDiscBlankBurnerException;
		public Exception IsInsertedDiscBlankException;

		public bool IsInsertedDiscSupported;
		public AlnoZa.DiscBurnerApi.BurnerException IsInsertedDiscSupportedBurnerException;
		public Exception IsInsertedDiscSupportedException;

		public bool IsInsertedMediaSupportMultisession;
		public AlnoZa.DiscBurnerApi.BurnerException IsInsertedMediaSupportMultisessionBurnerException;
		public Exception IsInsertedMediaSupportMultisessionException;

		public bool CanWriteDisc;
		public AlnoZa.DiscBurnerApi.BurnerException CanWriteDiscBurnerException;
		public Exception CanWriteDiscException;


		public BurnMediaPhysicalType InsertedDiscRecorderType;
		public AlnoZa.DiscBurnerApi.BurnerException InsertedDiscRecorderTypeBurnerException;
		public Exception InsertedDiscRecorderTypeException;

		/// <summary>
		/// Typed as IList, so any implementation fits; null and empty stay separate states to
		/// check.
		/// </summary>
		public IList<BurnDataMediaState> CurrentMediaState;
		public AlnoZa.DiscBurnerApi.BurnerException CurrentMediaStateBurnerException;
		public Exception CurrentMediaStateException;

		public IList<DiscWriteSpeedInfo> MediaWriteSpeeds;
		public AlnoZa.DiscBurnerApi.BurnerException MediaWriteSpeedsBurnerException;
		public Exception MediaWriteSpeedsException;

		public DiscSizeInfo DiscSize;
		public AlnoZa.DiscBurnerApi.BurnerException DiscSizeBurnerException;
		public Exception DiscSizeException;

		/// <summary>
		/// Summary flags with no exception fields of their own; nothing in this class derives them
		/// from the values above.
		/// </summary>
		public bool IsBurnerValid;
		public bool IsDiscValid;

		public AlnoZa.DiscUtils.DiscResolution discResolution;
	}
}
