namespace renroFen.Net
{
    /// <summary>
    /// A reply kept in obsaViaUserAgent's ring cache: the request it answers, where it starts in
    /// the buffer and its size.
    /// </summary>
    public class ResponseRecord
    {
        public string param;
        public int startIndex;
        public int size;

        public ResponseRecord(string param)
        {
            this.param = param;
        }
    }
}
