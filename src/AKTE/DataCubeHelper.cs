/*
 * Builds and checks short-lived keys tied to the local clock. A key is the SHA-1 hex digest of a
 * minute-precision timestamp into which a random four-character hex salt was spliced after
 * position 5, and the same salt is then spliced into the digest at the same position. CheckKey
 * reads the salt back out of the key and recomputes the digest for the current minute and the two
 * minutes before it, so a key is accepted for about three minutes.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace TelroVo.DataCube.AKTE
{
    public static class DataCubeHelper
    {
        private const int _SaltStart = 5;
        private const int _SaltLength = 4;
        private const int _MaxMinutesTest = 2;

        private static string _GenerateRandomHexString(int length)
        {
            char[] chars = new char[length];
            byte[] random_bytes = new byte[length];

            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(random_bytes);
            }

            for (int i = 0; i < length; i++)
            {
                // Each random byte is masked to its low four bits, so every character is one of
                // the 16 hex digits with equal chance.
                chars[i] = "0123456789abcdef"[random_bytes[i] & 0x0F];
            }
            return new string(chars);
        }

        private static string _CreateDateString(int diffMinutes)
        {
            DateTime date_time = DateTime.Now;
            date_time = date_time.AddMinutes(diffMinutes);
            // The format gives a 12-digit year-month-day-hour-minute string, so the hash changes
            // once per minute and both sides must agree on local time.
            return date_time.ToString("yyyyMMddHHmm");
        }

        private static string _CombineSalt(string salt, string data)
        {
            // Inserts the salt after the first five characters, e.g. data "abcdefgh" with salt
            // "wxyz" gives "abcdewxyzfgh"; data shorter than five characters makes Substring
            // throw.
            return data.Substring(0, _SaltStart) + salt + data.Substring(_SaltStart);
        }

        private static string _ExtractSalt(string key)
        {
            // Reverses _CombineSalt by reading four characters at offset 5; a key shorter than
            // nine characters throws ArgumentOutOfRangeException.
            return key.Substring(_SaltStart, _SaltLength);
        }

        private static string _GenerateHash(string salt, string date)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(_CombineSalt(salt, date)));
                StringBuilder hex = new StringBuilder();
                foreach (byte byte_value in hash)
                {
                    hex.Append(byte_value.ToString("x2"));
                }

                // The 40 hex characters of the digest plus the 4 salt characters give a
                // 44-character key.
                return _CombineSalt(salt, hex.ToString());
            }
        }

        private static string _GenerateKey()
        {
            string salt = _GenerateRandomHexString(_SaltLength);
            string date_string = _CreateDateString(0);
            string key = _GenerateHash(salt, date_string);
            return key;
        }

        public static bool CheckKey(string key)
        {
            StringComparison ignore = StringComparison.CurrentCultureIgnoreCase;
            string salt = _ExtractSalt(key);

            // Case is ignored, so an upper-case copy of the lower-case hex key still matches.
            bool is_valid_now = _GenerateHash(salt, _CreateDateString(0)).Equals(key, ignore);
            if (!is_valid_now)
            {
                // Tries one and then two minutes back, which covers a key made just before a
                // minute boundary; a key stamped later than now never matches.
                for (int i = 1; i <= _MaxMinutesTest; i++)
                {
                    is_valid_now = _GenerateHash(salt, _CreateDateString(-i)).Equals(key, ignore);
                    if (is_valid_now)
                    {
                        break;
                    }
                }
            }
            return is_valid_now;
        }
    }
}
