namespace ArmaGenerator.Common.ConstantsEnums
{
    /// <summary>
    /// Category of a catalogue object; ArmaObject.CompareTo orders objects by its int value.
    /// </summary>
    public enum ObjectCategory
    {
        Fence,
        Area,
        Other
    };
}
