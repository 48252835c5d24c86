namespace IconTests.UI
{
    /// <summary>
    /// What the property panel edits; the name is shown in the panel's title.
    /// </summary>
    internal enum PropertyEditType
    {
        None,
        Pen,
        Text
    }
}
