/*
 * Builds SQL text in a reusable StringBuilder tagged with a key. Reset(key) clears the text, Line
 * appends to it, Delete trims the end and ToCommand returns the result. Line adds no separators or
 * newlines between pieces.
 */
using System.Text;

namespace Lorrotix.DB
{
    public class DataBaseWriter
    {
        /// <summary>
        /// Tag passed back to the read callback so a handler can tell which query produced the
        /// result.
        /// </summary>
        public int execKey { get; private set; }
        private StringBuilder builder { get; set; }

        public DataBaseWriter()
        {
            this.execKey = 0;
            Reset();
        }

        public DataBaseWriter(int key)
        {
            Reset(key);
        }

        /// <summary>
        /// Reuses the existing builder by setting its Length to 0 instead of allocating a new one.
        /// </summary>
        public void Reset()
        {
            if (null == this.builder)
            {
                this.builder = new StringBuilder();
            }

            if (null != this.builder)
            {
                this.builder.Length = 0;
            }
        }

        public void Reset(int key)
        {
            this.execKey = key;
            Reset();
        }

        /// <summary>
        /// With no args the message is appended as is, so braces in it are not parsed. With args,
        /// AppendFormat applies, so Line("VALUES({0},", 5) appends "VALUES(5,".
        /// </summary>
        public DataBaseWriter Line(string message, params object[] args)
        {
            if (null != args && 0 < args.Length)
            {
                this.builder.AppendFormat(message, args);
            }
            else
            {
                this.builder.Append(message);
            }

            return this;
        }

        /// <summary>
        /// Removes the last length characters, for example a trailing comma after a loop: "1,2,"
        /// with Delete(1) becomes "1,2". A length larger than the current text makes StringBuilder
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public DataBaseWriter Delete(int length)
        {
            this.builder.Length -= length;

            return this;
        }

        public string ToCommand()
        {
            return this.builder.ToString();
        }
    }
}
