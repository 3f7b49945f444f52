/*
 * Reads rows from an IDataReader column by column through an internal index. NextRecord moves to
 * the next row and resets the index to 0, and each typed Read call returns the column at the index
 * and then moves it on by one. For a row (id, name), NextRecord, then ReadInt32 returns column 0
 * and ReadString returns column 1. Without a reader, every call returns a default value.
 */
using System.Data;

namespace Lorrotix.DB
{
    // For Reading Data
    public class DataBaseReader
    {
        IDataReader reader { get; set; }
        /// <summary>
        /// Ordinal of the column the next Read call returns; reset to 0 by each NextRecord.
        /// </summary>
        private int index;
        public bool isOK
        {
            get
            {
                return (null != this.reader);
            }
        }

        // Constructors
        public DataBaseReader(IDataReader reader)
        {
            this.reader = reader;
            this.index = 0;
        }

        // Default Functions
        public bool NextRecord()
        {
            this.index = 0;
            return (null != this.reader && this.reader.Read());
        }

        /// <summary>
        /// Skips one column without reading it.
        /// </summary>
        public void NextValue()
        {
            this.index += 1;
        }

        /// <summary>
        /// Returns false when there is no reader; otherwise reads the column at the index and
        /// advances it.
        /// </summary>
        public bool ReadBoolean()
        {
            if (null != this.reader)
            {
                return this.reader.GetBoolean(this.index++);
            }

            return false;
        }

        public byte ReadByte()
        {
            if (null != this.reader)
            {
                return this.reader.GetByte(this.index++);
            }

            return 0;
        }

        public short ReadInt16()
        {
            if (null != this.reader)
            {
                return this.reader.GetInt16(this.index++);
            }
            return 0;
        }

        public int ReadInt32()
        {
            if (null != this.reader)
            {
                return this.reader.GetInt32(this.index++);
            }
            return 0;
        }

        public long ReadInt64()
        {
            if (null != this.reader)
            {
                return this.reader.GetInt64(this.index++);
            }
            return 0;
        }

        public float ReadFloat()
        {
            if (null != this.reader)
            {
                return this.reader.GetFloat(this.index++);
            }
            return 0;
        }

        public double ReadDouble()
        {
            if (null != this.reader)
            {
                return this.reader.GetDouble(this.index++);
            }
            return 0;
        }

        public string ReadString()
        {
            if (null != this.reader)
            {
                return this.reader.GetString(this.index++);
            }

            return null;
        }

        /// <summary>
        /// Does not advance the index, so calling it before the matching Read call gives that same
        /// column's name.
        /// </summary>
        public string ReadName()
        {
            if (null != this.reader)
            {
                return this.reader.GetName(this.index);
            }

            return null;
        }

        /// <summary>
        /// Number of columns per row, usable as the bound when walking the columns with ReadName
        /// and NextValue.
        /// </summary>
        public int GetReadCount()
        {
            if (null != this.reader)
            {
                return this.reader.FieldCount;
            }
            return 0;
        }

    }
}
