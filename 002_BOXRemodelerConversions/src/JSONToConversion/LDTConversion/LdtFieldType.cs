namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    /// <summary>
    /// Values match the character codes of the type letters, for example 110 is 'n' and 97 is 'a'.
    /// </summary>
    internal enum LdtFieldType
    {
        /// <summary>
        /// Numeric
        /// </summary>
        Numeric = 110,
        /// <summary>
        /// Alphanumeric
        /// </summary>
        Alphanumeric = 97,
        /// <summary>
        /// Date: TTMMuuuu = Day, Month, Year
        /// </summary>
        Date = 100,
        /// <summary>
        /// Floating Point
        /// </summary>
        FloatingPoint = 102
    }
}
