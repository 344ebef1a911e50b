/// <summary></summary>
public sealed class TrackItem
{
    /// <summary></summary>
    private char section;

    /// <summary></summary>
    private int index;

    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="section"></param>
    /// <param name="index"></param>
    public TrackItem( int index, char section )
    {
        // The argument order (index, letter) is the reverse of the field order.
        this.section = section;
        this.index = index;
    }

    /// <summary>
    ///     <para>GetLetter.</para>
    /// </summary>
    /// <returns>a char.</returns>
    public char GetLetter()
    {
        return section;
    }

    /// <summary>
    ///     <para>GetCount.</para>
    /// </summary>
    /// <returns>a int.</returns>
    public int GetCount()
    {
        return index;
    }

    /// <summary>
    ///     <para>ToString.</para>
    /// </summary>
    /// <returns>the letter as a string.</returns>
    public override string ToString()
    {
        // Only the letter is shown, so list controls display the letter without the count.
        return section.ToString();
    }
}
