/// <summary>
///     The view the recorder shows.
/// </summary>
public enum RecorderState
{
    SelectSource,
    Voip,
    Mic,
    CdTracks
}
