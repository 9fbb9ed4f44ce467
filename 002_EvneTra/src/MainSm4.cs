/*
 * Wraps an SM4 block cipher in four string-to-string calls: ECB and CBC, each with an encrypt and
 * a decrypt. Every call builds a fresh Sm4Context with padding on and sets its mode field to 1
 * when encrypting or 0 when decrypting. It then loads the key with the matching setkey call and
 * runs the cipher over the bytes. Ciphertext always leaves and enters as hex text, while plain
 * text goes through Encoding.Default, so a round trip works only where both sides share that
 * encoding.
 */
using Org.BouncyCastle.Utilities.Encoders;
using System.Windows;



namespace EvneTra {
    public class MainSm4 {
        /// <summary>
        /// When hexString is true the key is parsed as hex, so "00112233445566778899aabbccddeeff"
        /// gives 16 bytes; when false, the same 32 characters give 32 raw bytes.
        /// </summary>
        public string Encrypt_ECB(string secretKey, bool hexString, string plainText) {
            Sm4Context ctx = new Sm4Context();
            ctx.isPadding = true;
            ctx.mode = 1;
            byte[] keyBytes;
            if (hexString) {
                keyBytes = Hex.Decode(secretKey);
            } else {
                keyBytes = System.Text.Encoding.Default.GetBytes(secretKey);
            }

            Sm4 sms4 = new Sm4();
            sms4.sm4_setkey_enc(ctx, keyBytes);
            byte[] encrypted = sms4.sm4_crypt_ecb(ctx, System.Text.Encoding.Default.GetBytes(plainText));
            // Hex.Encode returns the ASCII bytes of the hex digits, so turning them back into a
            // string yields the hex form that Decrypt_ECB expects.
            string cipherText = System.Text.Encoding.Default.GetString(Hex.Encode(encrypted));
            return cipherText;
        }

        public string Decrypt_ECB(string secretKey, bool hexString, string cipherText) {
            Sm4Context ctx = new Sm4Context();
            ctx.isPadding = true;
            ctx.mode = 0;

            byte[] keyBytes;
            if (hexString) {
                keyBytes = Hex.Decode(secretKey);
            } else {
                keyBytes = System.Text.Encoding.Default.GetBytes(secretKey);
            }

            Sm4 sms4 = new Sm4();
            sms4.sm4_setkey_dec(ctx, keyBytes);
            // The ciphertext is always read as hex whatever hexString says, since that flag
            // affects only the key here.
            byte[] decrypted = sms4.sm4_crypt_ecb(ctx, Hex.Decode(cipherText));
            return System.Text.Encoding.Default.GetString(decrypted);
        }

        public string Encrypt_CBC(string secretKey, bool hexString, string iv, string plainText) {
            Sm4Context ctx = new Sm4Context();
            ctx.isPadding = true;
            ctx.mode = 1;

            byte[] keyBytes;
            byte[] ivBytes;
            if (hexString) {
                keyBytes = Hex.Decode(secretKey);
                // In CBC the hexString flag governs the IV as well as the key, so both must be
                // supplied in the same form.
                ivBytes = Hex.Decode(iv);
            } else {
                keyBytes = System.Text.Encoding.Default.GetBytes(secretKey);
                ivBytes = System.Text.Encoding.Default.GetBytes(iv);
            }

            Sm4 sms4 = new Sm4();
            sms4.sm4_setkey_enc(ctx, keyBytes);
            byte[] encrypted = sms4.sm4_crypt_cbc(ctx, ivBytes, System.Text.Encoding.Default.GetBytes(plainText));
            string cipherText = System.Text.Encoding.Default.GetString(Hex.Encode(encrypted));
            return cipherText;
        }

        public string Decrypt_CBC(string secretKey, bool hexString, string iv, string cipherText) {
            Sm4Context ctx = new Sm4Context();
            ctx.isPadding = true;
            ctx.mode = 0;

            byte[] keyBytes;
            byte[] ivBytes;
            if (hexString) {
                keyBytes = Hex.Decode(secretKey);
                ivBytes = Hex.Decode(iv);
            } else {
                keyBytes = System.Text.Encoding.Default.GetBytes(secretKey);
                ivBytes = System.Text.Encoding.Default.GetBytes(iv);
            }

            Sm4 sms4 = new Sm4();
            sms4.sm4_setkey_dec(ctx, keyBytes);
            byte[] decrypted = sms4.sm4_crypt_cbc(ctx, ivBytes, Hex.Decode(cipherText));
            return System.Text.Encoding.Default.GetString(decrypted);
        }
    }
}
