// Stand-in for the hidden string table. It decodes nothing: each id answers its own
// decimal digits, so the same id always gives the same text and the same file suffix.

/// <summary>
///     The string table.
/// </summary>
internal static class StringTable
{
    /// <summary>
    ///     The string of the given id.
    /// </summary>
    public static string Get( int id )
    {
        return id.ToString( System.Globalization.CultureInfo.InvariantCulture );
    }
}
