/*
 * Holds flags for showing GPS, showing the track and recording GPS for one PuId.
 */
namespace EvneTra
{
    class PuGpsTrackData
    {
        public string PuId { get; set; }
        public bool IsShowGps { get; set; }
        public bool IsShowTrack { get; set; }
        public bool IsRecordGps { get; set; }
    }
}
