/*
 * Models one 16-byte entry of an icon-style image directory, plus a separate copy of raw image
 * bytes. Setters fill in the width, height, palette count, plane count, pixel format, image size
 * and file offset, and GetInstanceBytes packs these into a fresh 16-byte array at fixed offsets.
 * The raw bytes go through SetData and GetData, which keep their own array that plays no part in
 * the packed header. Only the size and offset can be read back; the other fields are write-only
 * and appear only in the packed bytes.
 */
using System;


namespace IconTests
{
    /// <summary>
    /// Base for types that hold a raw byte payload; each subclass decides how the payload is stored
    /// and handed back.
    /// </summary>
    abstract internal class HeaderEntryData
    { 
        protected HeaderEntryData() : base () { }
        internal abstract byte[] GetData();
        internal abstract void SetData(byte[] value);
    }
    /// <summary>
    /// Class that represents an instance of a header for Bitmap file format of Ico,Cur,Lin.
    /// </summary>
    internal sealed class HeaderEntry : HeaderEntryData
    {

        #region CONSTANT TYPES

        /// <summary>
        /// Default length of each Bitmap DataStructure.
        /// </summary>
        private const int MAXSIZE = 16;
        /// <summary>
        /// FixedValue For Bitmap
        /// </summary>
        private const Byte ZERORESERVED = 0;
        #endregion
        #region PRIMATIVE FIELDS (AND READONLY PROPERTY REPRESENTATION FOR SOME)
        /// <summary>
        /// Length in bytes of each header entry.
        /// </summary>
        internal static int EntriesMaxSize
        {
            // Exposes the same value, 16, that sizes the array built by GetInstanceBytes.
            get { return MAXSIZE; }
        }

        private byte _width;

        private byte _height;

        private byte _paletteEntriesCount;

        private ushort _numberPlanes;

        private ushort _imagePixelFormat;
        /// <summary>
        /// Size in Byte of the Bitmap.
        /// </summary>
        private UInt32 _imageSize;

        private UInt32 _imageFileOffset;
        #endregion

        #region FIELDS (backing data)
        private Byte[] _data;
        #endregion
        #region PROPERTIES
        /// <summary>
        /// Width and height both start at MAXSIZE, so an untouched entry packs as 16 by 16 with
        /// every other field zero.
        /// </summary>
        internal HeaderEntry() : base()
        {
            _width = HeaderEntry.MAXSIZE;
            _height = HeaderEntry.MAXSIZE;
        }

        internal byte Width
        {
            set
            {
                if (value > Byte.MaxValue || value < 0)
                {
                    _width = 0;
                    return;
                }

                _width = value;
            }
        }

        internal byte Height
        {
            set
            {
                if (value > Byte.MaxValue || value < 0)
                {
                    _height = 0;
                    return;
                }

                _height = value;

            }
        }


        /// <summary>
        /// Written unchanged into byte 2 of the packed entry.
        /// </summary>
        internal byte PaletteEntryCount
        {
            set
            {
                _paletteEntriesCount = value;
            }
        }

        internal UInt16 NumberOfPlanes
        {
            set
            {
                _numberPlanes = value;
            }
        }

        internal UInt16 PixelFormat
        {
            set
            {
                _imagePixelFormat = value;
            }
        }

        /// <summary>
        /// Size and offset are the only fields readable from outside; they fill bytes 8 to 11 and
        /// 12 to 15 of the packed entry.
        /// </summary>
        public UInt32 ImageDataSize
        {
            get { return _imageSize; }
            internal set { _imageSize = value; }
        }

        
        public UInt32 ImageFileOffset
        {
            get { return _imageFileOffset; }
            internal set { _imageFileOffset = value; }
        }
        #endregion

        #region INSTANCE METHODS - OTHER

        /// <summary>
        /// Builds a new array on each call. Bytes 0 to 2 hold width, height and palette count, and
        /// byte 3 stays zero. Planes and pixel format take two bytes each at offsets 4 and 6, and
        /// size and offset take four bytes each at 8 and 12.
        /// </summary>
        internal byte[] GetInstanceBytes()
        {

            Byte[] a = null;
            try
            { 
                a = new byte[MAXSIZE];

                a[0] = _width;
                a[1] = _height;
                a[2] = _paletteEntriesCount;
                a[3] = ZERORESERVED; //skipped

                // BitConverter yields bytes in the machine's byte order, so on a little-endian
                // machine a plane count of 1 becomes 01 00 at offsets 4 and 5.
                Array.Copy(BitConverter.GetBytes(_numberPlanes), 0, a, 4, 2);
 
                Array.Copy(BitConverter.GetBytes(_imagePixelFormat), 0, a, 6, 2);
 
                Array.Copy(BitConverter.GetBytes(_imageSize), 0, a, 8, 4);
                Array.Copy(BitConverter.GetBytes(_imageFileOffset), 0, a, 12, 4);

                return a;
            }
            finally
            {
                a = null; 
            }
        }
        #endregion
        #region INSTANCE METHODS - HeaderEntryData implementers

        /// <summary>
        /// Returns the stored array itself rather than a copy, so changes made by the caller reach
        /// this entry; the result is null if no data was set or the last SetData cleared it.
        /// </summary>
        internal override byte[] GetData()
        {
            return _data;  
        }
      
        /// <summary>
        /// Stores a copy of value, so later changes to the caller's array do not affect this entry.
        /// </summary>
        internal override void SetData(byte[] value)
        {
            
           
            // Null and empty input both clear the stored data, and GetData then returns null.
            if (value == null)
            {
                _data = null;
                return; 
            }
            else if (value.Length <= 0)
            {
                _data = null;
                return;
            }

            // If the copy fails with any of the caught exception kinds, the data is left cleared
            // instead of the exception reaching the caller.
            try
            {
                _data = new Byte[value.Length];
                
                Array.Copy(value, _data, value.Length);
            }
            catch (ArgumentNullException)
            {
                _data = null;
            }
            catch (RankException)
            {
                _data = null;
            }
            catch (ArrayTypeMismatchException)
            {
                _data = null; 
            }
            catch (InvalidCastException)
            {
                _data = null; 
            }
            catch (ArgumentOutOfRangeException)
            {
                _data = null; 
            }
            catch (ArgumentException)
            {
                _data = null; 
            }  
        }
        #endregion
    }// end class 
}
