namespace Site1 {
    /// <summary>
    /// Sizes of the separator arrays that LoadSite and DisplayData split their lines with. Only
    /// the first entry is set; the rest stay '\0', which no line holds.
    /// </summary>
    public class Module {
        // Fields in the longest layout record, the DAC style line.
        public const int COMMA_SEPARATED_STRINGS = 12;
        // Fields in a poll reply.
        public const int DATA_FIELDS = 22;
    }
}
