/*
 * Converts bytes to Base64 and back, swapping '+' and '/' for '-' and '_' so the text survives in
 * URLs.
 */
using System;
using System.Web;

namespace FendeDor.Security.Crypto
{
    public static class Utility
    {

        public static string ToUrlSafeBase64(byte[] input)
        {
            return Convert.ToBase64String(input).Replace("+", "-").Replace("/", "_");
        }

        public static byte[] FromUrlSafeBase64(string input)
        {
           return Convert.FromBase64String(input.Replace("-", "+").Replace("_", "/"));
        }
    }
}
