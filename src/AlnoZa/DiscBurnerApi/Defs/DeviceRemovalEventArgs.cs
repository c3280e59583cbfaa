/*
 * Callback that receives the IDeviceInfo of a device that was removed.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void DeviceRemovalEventHandler(object sender, IDeviceInfo device);
}
