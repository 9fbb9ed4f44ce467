using System;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace EvneTra {
    /// <summary>
    /// The state of one SM4 operation for MainSm4: direction (mode 1 encrypts, 0 decrypts),
    /// PKCS#7 padding on or off, and the key set by Sm4.sm4_setkey_enc/dec.
    /// </summary>
    public class Sm4Context {
        public int mode = 1;
        public bool isPadding = true;
        public byte[] key;
    }

    /// <summary>
    /// The SM4 block cipher (GB/T 32907) in ECB and CBC mode, handed on to BouncyCastle's SM4Engine.
    /// The key schedule reads the first 16 bytes of the key given.
    /// </summary>
    public class Sm4 {
        public void sm4_setkey_enc(Sm4Context ctx, byte[] key) {
            ctx.mode = 1;
            ctx.key = firstBlock(key);
        }

        public void sm4_setkey_dec(Sm4Context ctx, byte[] key) {
            ctx.mode = 0;
            ctx.key = firstBlock(key);
        }

        private static byte[] firstBlock(byte[] key) {
            byte[] block = new byte[16];
            Array.Copy(key, block, 16);
            return block;
        }

        public byte[] sm4_crypt_ecb(Sm4Context ctx, byte[] input) {
            return crypt(ctx, new SM4Engine(), new KeyParameter(ctx.key), input);
        }

        public byte[] sm4_crypt_cbc(Sm4Context ctx, byte[] iv, byte[] input) {
            return crypt(ctx, new CbcBlockCipher(new SM4Engine()), new ParametersWithIV(new KeyParameter(ctx.key), iv), input);
        }

        private static byte[] crypt(Sm4Context ctx, IBlockCipher cipher, ICipherParameters parameters, byte[] input) {
            BufferedBlockCipher buffered = ctx.isPadding ? new PaddedBufferedBlockCipher(cipher, new Pkcs7Padding()) : new BufferedBlockCipher(cipher);
            buffered.Init(ctx.mode == 1, parameters);
            return buffered.DoFinal(input);
        }
    }
}
