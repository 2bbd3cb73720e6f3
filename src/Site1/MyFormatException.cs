namespace Site1 {
    /// <summary>
    /// A layout line that LoadSite cannot read; the message says what it expected.
    /// </summary>
    public class MyFormatException : System.Exception {
        public MyFormatException(string message) : base(message) {
        }
    }
}
