/// <summary></summary>
public sealed class TrackItem
{
    /// <summary></summary>
    private char letter;

    /// <summary></summary>
    private int index;

    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="letter"></param>
    /// <param name="index"></param>
    public TrackItem( int index, char letter )
    {
        // The argument order (index, letter) is the reverse of the field order.
        this.letter = letter;
        this.index = index;
    }

    /// <summary>
    ///     <para>GetLetter.</para>
    /// </summary>
    /// <returns>a char.</returns>
    public char GetLetter()
    {
        return letter;
    }

    /// <summary>
    ///     <para>GetIndex.</para>
    /// </summary>
    /// <returns>a int.</returns>
    public int GetIndex()
    {
        return index;
    }

    /// <summary>
    ///     <para>ToString.</para>
    /// </summary>
    /// <returns>the letter as a string.</returns>
    public override string ToString()
    {
        // Only the letter is shown, so list controls display the letter without the index.
        return letter.ToString();
    }
}
