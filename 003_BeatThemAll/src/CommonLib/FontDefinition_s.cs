namespace CommonLib
{
    /// <summary>
    /// A font file and size, as MetaFont.FontDef gives it.
    /// </summary>
    public struct FontDefinition_s
    {
    }
}
