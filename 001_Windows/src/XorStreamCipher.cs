/// <summary>
/// Applies a keyed XOR keystream to a byte buffer.
/// </summary>
internal static class XorStreamCipher
{
    /// <summary>
    /// Decrypts a message in place.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <param name="buffer">The message to decrypt.</param>
    /// <returns>The decrypted message.</returns>
    public static byte[] ApplyKeystream(byte[] key, byte[] buffer)
    {
        // The key must hold at least 3 bytes (indices 0 to 2 are read). The buffer is overwritten
        // in place and the same array returned.
        byte keyByte = key[1];
        int bufLen = buffer.Length;

        // By C# precedence this is (bufLen + 11) ^ (keyByte + 7), truncated to a byte, so the
        // keystream also depends on the buffer length.
        byte seed1 = (byte)(bufLen + 11 ^ keyByte + 7);
        uint seed2 = (key[0] | ((uint)key[2] << 8)) + ((uint)seed1 << 3);

        ushort number = 0x00;

        for (int i = 0; i < bufLen; i++) {
            // A new linear congruential value is drawn every second byte. Its low byte is used
            // first, then its high byte.
            if (0 == (i & (1))) {
                seed2 = (seed2 * 214013) + 2531011;
                number = (ushort)(seed2 >> 16);
            }

            byte next1 = (byte)number;
            number >>= 8;

            byte actualByte = buffer[i];

            buffer[i] = (byte)(actualByte ^ keyByte ^ (seed1 + 3) ^ next1);

            // Chains on the input byte, not the output. Each output therefore depends on the
            // previous input byte, and decryption has to see the bytes in the same order.
            seed1 = actualByte;
        }

        return buffer;
    }
}
