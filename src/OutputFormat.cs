/// <summary>
///     The output format chosen on an output view.
/// </summary>
public enum OutputFormat
{
    None,
    Content,
    Wav,
    Wma,
    Mp3
}
