namespace renroFen.JSON
{
    using System.Collections.Generic;

    /// <summary>
    /// A JSON object. Its members' values are JsonString, double, bool, null, List&lt;object&gt;
    /// or JsonObject.
    /// </summary>
    public class JsonObject : Dictionary<string, object>
    {
        /// <summary>
        /// Null for a member that is absent.
        /// </summary>
        public new object this[string name]
        {
            get
            {
                object value;
                this.TryGetValue(name, out value);
                return value;
            }
            set { base[name] = value; }
        }
    }
}
