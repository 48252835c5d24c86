namespace IconTests
{
    /// <summary>
    /// The part of the picture that a Clear command removes.
    /// </summary>
    internal enum SectionClear
    {
        None,
        All,
        Text,
        Draw
    }
}
