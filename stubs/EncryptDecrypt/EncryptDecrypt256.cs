// Stand-in for the EncryptDecrypt256 helper: real Rijndael with 256-bit blocks and key (BouncyCastle), CBC, zero padding; UTF-8 text in, Base64 text out.
// Its key and IV are one setting shared with the game-server stand-in: Key/IV below (32 ASCII characters each),
// taken from the environment variables RJ256_KEY / RJ256_IV when set, or assigned by the start.
using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace EncryptDecrypt
{
    public class EncryptDecrypt256
    {
        public static string Key = Environment.GetEnvironmentVariable("RJ256_KEY") ?? "StandInRJ256KeyForClientServer01";
        public static string IV = Environment.GetEnvironmentVariable("RJ256_IV") ?? "StandInRJ256IvForClientAndServer";

        public string EncryptRJ256(string plainText)
        {
            return Convert.ToBase64String(Run(true, Encoding.UTF8.GetBytes(plainText)));
        }

        // The zero padding is dropped again on the way back.
        public string DecryptRJ256(string cipherText)
        {
            return Encoding.UTF8.GetString(Run(false, Convert.FromBase64String(cipherText)));
        }

        private static byte[] Run(bool encrypt, byte[] input)
        {
            var cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new RijndaelEngine(256)), new ZeroBytePadding());
            cipher.Init(encrypt, new ParametersWithIV(new KeyParameter(Encoding.UTF8.GetBytes(Key)), Encoding.UTF8.GetBytes(IV)));
            return cipher.DoFinal(input);
        }
    }
}
