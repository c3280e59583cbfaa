/*
 * Declares the callback signatures for burn progress. Three of them pass the sender, the recorder
 * name and a BurningFilesState or a BurningDiscAtOnceState. The DVD-video one passes only the
 * state.
 */
using AlnoZa.DiscBurnerApi.BurningState;

namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void BurnFilesToDiscEventHandler(object sender, string discRecorder, BurningFilesState burningFilesState);

    public delegate void BurnDVDVideoFilesToDiscEventHandler(BurningFilesState burningFilesState);

    public delegate void BurnIsoToDiscEventHandler(object sender, string discRecorder, BurningFilesState burningFilesState);

    public delegate void BurnDiscAtOnceEventHandler(object sender, string discRecorder, BurningDiscAtOnceState burningDisckAtOnceState);
}
