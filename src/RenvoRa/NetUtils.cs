namespace RenvoRa
{
    /// <summary>
    /// Ints on the wire are four bytes, high byte first.
    /// </summary>
    public class NetUtils
    {
        public static byte[] intToByteArray(int value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        public static int byteArrayToInt(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }
    }
}
