namespace renroFen.JSON
{
    /// <summary>
    /// A JSON string value; ToString() gives its text.
    /// </summary>
    public class JsonString
    {
        private string value;

        public JsonString(string value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return this.value;
        }
    }
}
