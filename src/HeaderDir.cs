using System;

namespace IconTests
{
    /// <summary>
    /// The resource type that a header directory announces.
    /// </summary>
    internal enum FileFormat : ushort
    {
        Icon = 1,
        Cur = 2
    }

    /// <summary>
    /// The directory that starts an Ico or Cur file: reserved, type and image count.
    /// </summary>
    internal sealed class HeaderDir
    {
        /// <summary>
        /// Length in bytes of the directory.
        /// </summary>
        internal static int Size
        {
            get { return 6; }
        }

        internal FileFormat Format { get; set; }

        internal UInt16 ImageCount { get; set; }

        /// <summary>
        /// Builds the 6 bytes in file order: reserved zero, type, then image count.
        /// </summary>
        internal byte[] GetInstanceBytes()
        {
            byte[] a = new byte[Size];
            Array.Copy(BitConverter.GetBytes((UInt16)Format), 0, a, 2, 2);
            Array.Copy(BitConverter.GetBytes(ImageCount), 0, a, 4, 2);
            return a;
        }
    }
}
