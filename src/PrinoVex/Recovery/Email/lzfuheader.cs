/*
 * Four unsigned 32-bit header fields: two sizes, a magic value and a CRC.
 */
namespace PrinoVex.Recovery.Email
{
    internal struct lzfuheader
    {
        public uint cbSize;
        public uint cbRawSize;
        public uint dwMagic;
        public uint dwCRC;
    }
}
