/*
 * Callback for track-at-once progress that passes the recorder string and a
 * BurningTrackAtOnceState.
 */
using AlnoZa.DiscBurnerApi.BurningState;

namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void BurnTrackAtOnceEventHandler(object sender, string discRecorder, BurningTrackAtOnceState burningTrackAtOnceState);
}
