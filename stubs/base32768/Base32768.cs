// Stand-in for the NuGet package Kzrnm.Convert.Base32768 (not served here).
// A working Base32768 codec after qntm's specification: 15 bits per UTF-16 character from a
// repertoire of 32768 characters, the last 1 to 7 bits from a second repertoire of 128 characters,
// padding with 1 bits. Only the two members BinaryStringConverter calls are written.
using System;
using System.Collections.Generic;
using System.Text;

namespace Kzrnm.Convert.Base32768
{
    public static class Base32768
    {
        private const int BitsPerChar = 15;
        private const int BitsPerByte = 8;

        // Ranges (first, last) of the two repertoires: 15 bits and 7 bits per character.
        private const string Ranges15 = "\u04A0\u04BF\u0500\u051F\u0680\u06BF\u0760\u079F\u07C0\u07DF\u1000\u101F\u10A0\u10BF\u1100\u115F\u1180\u119F\u11E0\u123F\u1260\u127F\u12E0\u12FF\u1320\u133F\u13A0\u13DF\u1420\u165F\u16A0\u16DF\u1780\u179F\u1820\u185F\u18C0\u18DF\u1980\u199F\u19E0\u19FF\u1A20\u1A3F\u1BC0\u1BDF\u1C00\u1C1F\u1D00\u1D1F\u21E0\u21FF\u22C0\u22DF\u2340\u23DF\u2400\u241F\u2500\u275F\u2780\u27BF\u2800\u297F\u29A0\u29BF\u2A20\u2A5F\u2A80\u2ABF\u2AE0\u2B5F\u2C00\u2C1F\u2C80\u2CDF\u2D00\u2D1F\u2D40\u2D5F\u2EA0\u2EDF\u31C0\u31DF\u3400\u4D9F\u4DC0\u9FBF\uA000\uA47F\uA4A0\uA4BF\uA500\uA5FF\uA640\uA65F\uA6A0\uA6DF\uA700\uA75F\uA780\uA79F\uA840\uA85F";
        private const string Ranges7 = "\u0180\u019F\u0240\u029F";

        private static readonly char[] Encode15 = Expand(Ranges15);
        private static readonly char[] Encode7 = Expand(Ranges7);
        private static readonly Dictionary<char, (int Bits, int Z)> DecodeMap = BuildDecodeMap();

        public static string Encode(byte[] bytes)
        {
            if (bytes == null)
                throw new ArgumentNullException(nameof(bytes));

            var text = new StringBuilder((bytes.Length * BitsPerByte + BitsPerChar - 1) / BitsPerChar);
            int z = 0;
            int zBits = 0;
            foreach (byte b in bytes)
            {
                for (int j = BitsPerByte - 1; j >= 0; j--)
                {
                    z = (z << 1) | ((b >> j) & 1);
                    zBits++;
                    if (zBits == BitsPerChar)
                    {
                        text.Append(Encode15[z]);
                        z = 0;
                        zBits = 0;
                    }
                }
            }

            if (zBits != 0)
            {
                // pad with 1 bits to 7 bits (second repertoire) or to 15 bits
                int target = zBits <= 7 ? 7 : BitsPerChar;
                while (zBits < target)
                {
                    z = (z << 1) | 1;
                    zBits++;
                }
                text.Append(target == 7 ? Encode7[z] : Encode15[z]);
            }

            return text.ToString();
        }

        public static byte[] Decode(string text)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));

            var bytes = new List<byte>(text.Length * BitsPerChar / BitsPerByte);
            int value = 0;
            int valueBits = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (!DecodeMap.TryGetValue(text[i], out var entry))
                    throw new FormatException($"Unrecognised Base32768 character: {text[i]}");
                if (entry.Bits != BitsPerChar && i != text.Length - 1)
                    throw new FormatException($"Secondary character found before end of input at position {i}");

                for (int j = entry.Bits - 1; j >= 0; j--)
                {
                    value = (value << 1) | ((entry.Z >> j) & 1);
                    valueBits++;
                    if (valueBits == BitsPerByte)
                    {
                        bytes.Add((byte)value);
                        value = 0;
                        valueBits = 0;
                    }
                }
            }

            if (value != (1 << valueBits) - 1)
                throw new FormatException("Padding mismatch");

            return bytes.ToArray();
        }

        private static char[] Expand(string ranges)
        {
            var chars = new List<char>();
            for (int i = 0; i < ranges.Length; i += 2)
            {
                for (int c = ranges[i]; c <= ranges[i + 1]; c++)
                    chars.Add((char)c);
            }
            return chars.ToArray();
        }

        private static Dictionary<char, (int Bits, int Z)> BuildDecodeMap()
        {
            var map = new Dictionary<char, (int Bits, int Z)>(Encode15.Length + Encode7.Length);
            for (int z = 0; z < Encode15.Length; z++)
                map.Add(Encode15[z], (BitsPerChar, z));
            for (int z = 0; z < Encode7.Length; z++)
                map.Add(Encode7[z], (7, z));
            return map;
        }
    }
}
