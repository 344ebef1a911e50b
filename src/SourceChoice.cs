/// <summary>
///     The source chosen on the selection view.
/// </summary>
public enum SourceChoice
{
    Cd,
    Voip,
    Mic
}
