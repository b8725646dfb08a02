using System;
using System.Security.Cryptography;
using System.Text;

namespace App.Licensing
{
    /// <summary>
    /// Reads the RSA public key of a PEM public-key block (SubjectPublicKeyInfo) by hand, since
    /// .NET Framework 4.8 has no importer for it.
    /// </summary>
    internal static class PublicKeyParser
    {
        private const byte SequenceTag = 0x30;
        private const byte BitStringTag = 0x03;
        private const byte IntegerTag = 0x02;

        /// <summary>
        /// The header and footer lines are dropped and the Base64 body between them is decoded. A
        /// malformed block throws, which callers treat as a failed verification.
        /// </summary>
        public static RSACryptoServiceProvider FromPem(string pem)
        {
            StringBuilder body = new StringBuilder();
            foreach (string line in pem.Split('\n'))
            {
                if (!line.StartsWith("-----"))
                {
                    body.Append(line.Trim());
                }
            }

            byte[] der = Convert.FromBase64String(body.ToString());
            int offset = 0;
            ReadHeader(der, ref offset, SequenceTag);
            // The algorithm identifier is skipped whole.
            int algorithmLength = ReadHeader(der, ref offset, SequenceTag);
            offset += algorithmLength;
            ReadHeader(der, ref offset, BitStringTag);
            // The bit string starts with its count of unused bits, always zero for a key.
            offset++;
            ReadHeader(der, ref offset, SequenceTag);
            RSAParameters parameters = new RSAParameters
            {
                Modulus = ReadInteger(der, ref offset),
                Exponent = ReadInteger(der, ref offset)
            };
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(parameters);
            return rsa;
        }

        /// <summary>
        /// Checks the tag and returns the length that follows it, in short or long form, leaving
        /// offset at the start of the contents.
        /// </summary>
        private static int ReadHeader(byte[] der, ref int offset, byte tag)
        {
            if (der[offset++] != tag)
            {
                throw new CryptographicException();
            }

            int length = der[offset++];
            if (length > 0x80)
            {
                int count = length & 0x7F;
                length = 0;
                for (int i = 0; i < count; i++)
                {
                    length = (length << 8) | der[offset++];
                }
            }

            return length;
        }

        /// <summary>
        /// DER keeps a leading zero byte on a positive integer whose top bit is set; the RSA
        /// parameters take the value without it.
        /// </summary>
        private static byte[] ReadInteger(byte[] der, ref int offset)
        {
            int length = ReadHeader(der, ref offset, IntegerTag);
            int start = offset;
            offset += length;
            while (length > 1 && der[start] == 0)
            {
                start++;
                length--;
            }

            byte[] value = new byte[length];
            Array.Copy(der, start, value, 0, length);
            return value;
        }
    }
}
