namespace World.Construction
{
    using Core.Utility;

    /// <summary>
    /// A value of a level file tile, kept as written.
    /// </summary>
    public class Variable
    {
        public Variable(string value)
        {
            this.StringValue = value;
        }

        public string StringValue { get; private set; }

        /// <summary>
        /// Throws FormatException when the value is not a whole number.
        /// </summary>
        public int IntValue
        {
            get { return int.Parse(this.StringValue, Parsing.Culture); }
        }
    }
}
