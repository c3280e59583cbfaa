/*
 * Declares a read-only view of a disc recorder: its readiness, its names and vendor and product
 * identity, its volume names and paths, whether it can load media, a legacy device number and the
 * owner of exclusive access. Every member has only a getter, and the interface also inherits
 * ITagProvider.
 */
using System.Collections.Generic;
using AlnoZa.DiscBurnerApi.Utils;

namespace AlnoZa.DiscBurnerApi
{
    public interface IDeviceInfo : ITagProvider
    {
        bool IsInitialized
        {
            get;
        }

        string FriendlyName
        {
            get;
        }
        
        string ActiveDiscRecorder
        {
            get;
        }

        string VendorId
        {
            get;
        }

        string ProductId
        {
            get;
        }

        string ProductRevision
        {
            get;
        }

        string VolumeName
        {
            get;
        }

        /// <summary>
        /// This is typed as a list because a device can have several path names. The interface
        /// itself does not say whether callers may modify the list.
        /// </summary>
        IList<string> VolumePathNames
        {
            get;
        }

        bool DeviceCanLoadMedia
        {
            get;
        }

        int LegacyDeviceNumber
        {
            get;
        }

        string ExclusiveAccessOwner
        {
            get;
        }
    }
}
