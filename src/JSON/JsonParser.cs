namespace renroFen.JSON
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Reads standard JSON text. With closeInput the reader is closed once the object is read.
    /// </summary>
    public class JsonParser
    {
        private TextReader input;
        private bool closeInput;

        public JsonParser(TextReader input, bool closeInput)
        {
            this.input = input;
            this.closeInput = closeInput;
        }

        public JsonObject ParseObject()
        {
            try
            {
                this.peek();
                return this.parseObject();
            }
            finally
            {
                if (this.closeInput)
                {
                    this.input.Close();
                }
            }
        }

        /// <summary>
        /// Skips white space and answers the next character without reading it.
        /// </summary>
        private int peek()
        {
            while (this.input.Peek() != -1 && char.IsWhiteSpace((char)this.input.Peek()))
            {
                this.input.Read();
            }
            return this.input.Peek();
        }

        private void expect(string text)
        {
            foreach (char c in text)
            {
                if (this.input.Read() != c)
                {
                    throw new FormatException("JSON: '" + text + "' expected");
                }
            }
        }

        private bool skip(char c)
        {
            if (this.peek() != c)
            {
                return false;
            }
            this.input.Read();
            return true;
        }

        private object parseValue()
        {
            switch (this.peek())
            {
                case '{':
                    return this.parseObject();
                case '[':
                    return this.parseArray();
                case '"':
                    return new JsonString(this.parseString());
                case 't':
                    this.expect("true");
                    return true;
                case 'f':
                    this.expect("false");
                    return false;
                case 'n':
                    this.expect("null");
                    return null;
                default:
                    return this.parseNumber();
            }
        }

        private JsonObject parseObject()
        {
            JsonObject obj = new JsonObject();
            this.expect("{");
            if (!this.skip('}'))
            {
                do
                {
                    this.peek();
                    string name = this.parseString();
                    this.peek();
                    this.expect(":");
                    obj[name] = this.parseValue();
                }
                while (this.skip(','));
                this.expect("}");
            }
            return obj;
        }

        private List<object> parseArray()
        {
            List<object> list = new List<object>();
            this.expect("[");
            if (!this.skip(']'))
            {
                do
                {
                    list.Add(this.parseValue());
                }
                while (this.skip(','));
                this.expect("]");
            }
            return list;
        }

        private string parseString()
        {
            StringBuilder builder = new StringBuilder();
            this.expect("\"");
            while (true)
            {
                int c = this.input.Read();
                if (c == -1)
                {
                    throw new FormatException("JSON: unterminated string");
                }
                if (c == '"')
                {
                    return builder.ToString();
                }
                if (c == '\\')
                {
                    c = this.input.Read();
                    switch (c)
                    {
                        case 'b':
                            c = '\b';
                            break;
                        case 'f':
                            c = '\f';
                            break;
                        case 'n':
                            c = '\n';
                            break;
                        case 'r':
                            c = '\r';
                            break;
                        case 't':
                            c = '\t';
                            break;
                        case 'u':
                            char[] hex = new char[4];
                            this.input.Read(hex, 0, 4);
                            c = int.Parse(new string(hex), NumberStyles.HexNumber);
                            break;
                    }
                }
                builder.Append((char)c);
            }
        }

        private double parseNumber()
        {
            StringBuilder builder = new StringBuilder();
            while (this.input.Peek() != -1 && "+-0123456789.eE".IndexOf((char)this.input.Peek()) >= 0)
            {
                builder.Append((char)this.input.Read());
            }
            return double.Parse(builder.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
