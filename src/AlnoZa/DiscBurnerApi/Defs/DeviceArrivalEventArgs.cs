/*
 * Callback that receives the IDeviceInfo of a device that has arrived.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void DeviceArrivalEventHandler(object sender, IDeviceInfo device);
}
