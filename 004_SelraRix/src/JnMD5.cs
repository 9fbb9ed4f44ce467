using System;
using System.Text;

/// <summary>
/// MD5 (RFC 1321) in managed code, for MD5Encrypt where the system provider cannot be created
/// (FIPS policy). Same output as MD5Encrypt: uppercase hex, 16 = bytes 4..11 of the digest.
/// </summary>
public static class JnMD5
{
    private static readonly int[] S = { 7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21 };
    private static readonly uint[] K = new uint[64];

    static JnMD5()
    {
        for (int i = 0; i < 64; i++)
        {
            K[i] = (uint)(long)Math.Floor(Math.Abs(Math.Sin(i + 1)) * 4294967296.0);
        }
    }

    public static byte[] ComputeHash(byte[] input)
    {
        int padded = ((input.Length + 8) / 64 + 1) * 64;
        byte[] msg = new byte[padded];
        Array.Copy(input, msg, input.Length);
        msg[input.Length] = 0x80;
        ulong bits = (ulong)input.Length * 8;
        for (int i = 0; i < 8; i++)
        {
            msg[padded - 8 + i] = (byte)(bits >> (8 * i));
        }
        uint a0 = 0x67452301, b0 = 0xefcdab89, c0 = 0x98badcfe, d0 = 0x10325476;
        uint[] m = new uint[16];
        for (int chunk = 0; chunk < padded; chunk += 64)
        {
            for (int i = 0; i < 16; i++)
            {
                m[i] = BitConverter.ToUInt32(msg, chunk + i * 4);
            }
            uint a = a0, b = b0, c = c0, d = d0;
            for (int i = 0; i < 64; i++)
            {
                uint f;
                int g;
                if (i < 16) { f = (b & c) | (~b & d); g = i; }
                else if (i < 32) { f = (d & b) | (~d & c); g = (5 * i + 1) % 16; }
                else if (i < 48) { f = b ^ c ^ d; g = (3 * i + 5) % 16; }
                else { f = c ^ (b | ~d); g = (7 * i) % 16; }
                f = f + a + K[i] + m[g];
                a = d;
                d = c;
                c = b;
                int s = S[(i / 16) * 4 + i % 4];
                b = b + ((f << s) | (f >> (32 - s)));
            }
            a0 += a; b0 += b; c0 += c; d0 += d;
        }
        byte[] digest = new byte[16];
        Array.Copy(BitConverter.GetBytes(a0), 0, digest, 0, 4);
        Array.Copy(BitConverter.GetBytes(b0), 0, digest, 4, 4);
        Array.Copy(BitConverter.GetBytes(c0), 0, digest, 8, 4);
        Array.Copy(BitConverter.GetBytes(d0), 0, digest, 12, 4);
        return digest;
    }

    public static string JnMD5String16(string text)
    {
        return BitConverter.ToString(ComputeHash(Encoding.UTF8.GetBytes(text)), 4, 8).Replace("-", "");
    }

    public static string JnMD5String32(string text)
    {
        return BitConverter.ToString(ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
    }
}
