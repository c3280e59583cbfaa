/*
 * Callback for ISO creation progress that passes a BurningIsoState and takes no recorder argument.
 */
using AlnoZa.DiscBurnerApi.BurningState;

namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void CreateIsoFileEventHandler(object sender, BurningIsoState burningIsoState);
}
