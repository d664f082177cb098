/*
 * Converts between raw bytes, numbers and the ASCII hex text used on the device link, where each
 * byte is written as '$' followed by two hex digits. The public Ax* methods turn such text into
 * bytes through the private AxToBin overload. They then build a string, a 16-bit value or a
 * rounded float from the result; UInt16ToAx and FloatToAx go the other way. Byte order is chosen
 * by the Endian argument, and float decoding reverses bytes in place before BitConverter reads
 * them. Unit conversions for length and temperature complete the class.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QuataVan
{
    static class Conversions
    {
        /// <summary>
        /// Exact length of the international foot in meters.
        /// </summary>
        private const double MetersPerFoot = 0.3048;

        public enum Endian { Big, Little };

        /// <summary>
        /// Decodes each byte as one ASCII character, so the string is as long as the array.
        /// </summary>
        public static string ByteArrayToString(byte[] bytes)
        {
            Decoder enc = new ASCIIEncoding().GetDecoder();
            char[] chars = new char[bytes.Length];
            enc.GetChars(bytes, 0, bytes.Length, chars, 0, true);
            return new string(chars);
        }

        /// <summary>
        /// Decodes count bytes starting at index; callers in this program pass index 3 and a count
        /// read from byte 2 of a device reply.
        /// </summary>
        public static string ByteArrayToString(byte[] bytes, int index, int count)
        {
            Decoder enc = new ASCIIEncoding().GetDecoder();
            char[] chars = new char[count];
            enc.GetChars(bytes, index, count, chars, 0, true);
            return new string(chars);
        }

        /// <summary>
        /// Folds length % 4 bytes into an integer, most significant first for Big and last-to-first
        /// for Little, then truncates it to 16 bits. For example, bytes 0x01, 0x90 with length 2
        /// give 400 for Big and 0x9001 (36865) for Little.
        /// </summary>
        public static UInt16 ByteArrayToUInt(byte[] request, int offset, int length, Endian endianness)
        {
            int tempUINT = 0;
            length = length % 4;
            if (endianness == Endian.Big)
            {
                for (int i = offset; i < length + offset; i++)
                {
                    tempUINT = (tempUINT * 256) + request[i];
                }
            }
            else  // little
            {
                // The little-endian loop reads from index offset+length-1 down to offset.
                for (int i = length + offset - 1; i >= offset; i--)
                {
                    tempUINT = (tempUINT * 256) + request[i];
                }
            }
            return (UInt16)tempUINT;
        }

        /// <summary>
        /// Reads a 4-byte float at offset and rounds it to two decimals. The bytes are reversed in
        /// place in the caller's array when the host is big-endian or the data is marked
        /// big-endian. Any exception from BitConverter leaves the result at 0.
        /// </summary>
        public static double ByteArrayToFloat(byte[] request, int offset, int length, Endian endianness)
        {
            double retVal = 0;
            if (!BitConverter.IsLittleEndian || endianness == Endian.Big) Reverse(ref request, offset, length);
            try
            {
                retVal = Math.Round(BitConverter.ToSingle(request, offset), 2);
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        // The parameter "ax" is in the format described in the 
        // Telaire SDK Advanced Technology Reference Manual, p86
        public static bool AxToBin(string source, out byte[] destination)
        {
            // Returns false only when an exception is thrown; destination then holds up to 255
            // ASCII bytes of the exception message instead of data. Malformed hex does not throw:
            // it comes back as true, with a trailing '?' byte.
            bool retVal = false;
            try
            {
                byte[] byteArray = Encoding.ASCII.GetBytes(source);
                destination = AxToBin(byteArray, byteArray.Length);
                retVal = true;
            }
            catch (Exception ex)
            {
                destination = Encoding.ASCII.GetBytes(ex.Message.ToCharArray(), 0, Math.Min(255, ex.Message.Length));
            }
            return retVal;
        }

        /// <summary>
        /// Decodes the hex text, reverses all decoded bytes when needed, and reads a float from the
        /// first four, rounded to two decimals. For example, "$00$00$80$3F" with Little gives 1.0
        /// on a little-endian host. Destination is -1 on any failure.
        /// </summary>
        public static bool AxToFloat(string source, out double destination, Endian endianness)
        {
            bool retVal = false;
            byte[] temp;

            if (retVal = AxToBin(source, out temp))
            {
                if (!BitConverter.IsLittleEndian || endianness == Endian.Big) Reverse(ref temp);
                try
                {
                    destination = Math.Round(BitConverter.ToSingle(temp, 0), 2);
                    retVal = true;
                }
                catch (Exception)
                {
                    destination = -1;
                    retVal = false;
                }
            }
            else
            {
                destination = -1;
            }
            return retVal;
        }

        private static void Reverse(ref byte[] ary)
        {
            int ceiling = ary.Length - 1;
            int floor = 0;
            while (ceiling > floor)
            {
                byte tmp = ary[floor];
                ary[floor] = ary[ceiling];
                ary[ceiling] = tmp;
                ceiling--;
                floor++;
            }
        }

        private static void Reverse(ref byte[] ary, int offset, int length)
        {
            int ceiling = offset + length - 1;
            int floor = offset;
            while (ceiling > floor)
            {
                byte tmp = ary[floor];
                ary[floor] = ary[ceiling];
                ary[ceiling] = tmp;
                ceiling--;
                floor++;
            }
        }

        public static bool AxToUInt16(string source, out ushort destination, Endian endianness)
        {
            bool retVal = false;
            byte[] temp;

            // Only the first two decoded bytes are used; "$01$2C" gives 300 for Big and 0x2C01
            // (11265) for Little.
            if ((retVal = AxToBin(source, out temp)) && temp.Length >= 2)
            {
                if (endianness == Endian.Big)
                    destination = (ushort)((temp[0] << 8) + temp[1]);               
                else
                    destination = (ushort)((temp[1] << 8) + temp[0]);
            }
            else
            {
                // Fewer than two decoded bytes fail too.
                destination = 0;
                retVal = false;
            }
            return retVal;
        }


        /// <summary>
        /// Decodes hex text to bytes and then to ASCII; on an exception, destination carries the
        /// exception message and the result is false.
        /// </summary>
        public static bool AxToString(string source, out string destination)
        {
            bool retVal = false;
            try
            {
                byte[] byteArray = Encoding.ASCII.GetBytes(source);
                byte[] tempArray = AxToBin(byteArray, byteArray.Length);
                destination = ByteArrayToString(tempArray);
                retVal = true;
            }
            catch (Exception ex)
            {
                destination = ex.Message;
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Only the low 16 bits of source are used; 300 gives "$01$2C" for Big and "$2C$01" for
        /// Little.
        /// </summary>
        public static void UInt16ToAx(int source, out string destination, Endian endianness)
        {
            byte high;
            byte low;
            StringBuilder sb = new StringBuilder();
            low = (byte)(source & 0xff);
            high = (byte)((source >> 8) & 0xff);
            if (endianness == Endian.Big)
            {
                sb.AppendFormat("${0:X2}${1:X2}", high, low);
            }
            else // little endian
            {
                sb.AppendFormat("${0:X2}${1:X2}", low, high);
            }
            destination = sb.ToString();
        }

        /// <summary>
        /// Writes the four bytes of the single-precision value in the host's byte order, with no
        /// Endian choice; on a little-endian host, 1.0 gives "$00$00$80$3F". The cast to float
        /// drops any precision beyond single precision.
        /// </summary>
        public static bool FloatToAx(double source, out string destination)
        {
            bool retVal = true;
            destination = null;

            try
            {
                byte[] bytes = BitConverter.GetBytes((float)source);
                if (bytes.Length == 4)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (byte byt in bytes)
                    {
                        sb.AppendFormat("${0:X2}", byt);
                    }
                    destination = sb.ToString();
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Formats one byte as a single '$hh' group; 10 gives "$0A".
        /// </summary>
        private static void ByteToAx(byte source, out string destination)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("${0:X2}", source);
            destination = sb.ToString();
        }

        //Converts an ASCII hex sequence ("$hh" groups) to a binary sequence
        private static byte[] AxToBin(byte[] source, int length)
        {
            // Walks the text three characters per '$' group, skipping characters below 32 such as
            // the CR and LF that end a reply. Any other character, or a non-hex digit after '$',
            // stops decoding and appends '?' after the bytes decoded so far. For example, "$1A$2G"
            // gives 0x1A followed by '?'.
            List<byte> result = new List<byte>();
            int i = 0;
            bool badDataDetected = false;

            while (i < length)
            {
                badDataDetected = false;
                if (source[i] == 0x24) // hexadecimal converstion
                {
                    int high;

                    // grab the hi order nibble
                    if ((high = HexToBin(source[i + 1])) == -1)
                    {
                        badDataDetected = true;
                        break;
                    }
                    // Moves the first digit into the upper nibble; for example, 'A' becomes 10 *
                    // 16 = 160.
                    high = (high % 16) * 16;

                    // grab the lo order nibble
                    int low;
                    if ((low = HexToBin(source[i + 2])) == -1)
                    {
                        badDataDetected = true;
                        break;
                    }
                    low = low % 16;

                    // combine the two and truncate to one byte
                    Byte newByte = (Byte)((high | low) % 256);
                    result.Add(newByte);
                    i += 3; // skip the value just translate and the hex indicator
                }
                else
                {
                    if (source[i] < 32) // ignore control characters
                    {
                        i++;
                        continue;
                    }
                    else
                    {
                        badDataDetected = true;
                        break;
                    }
                }
            }
            if (badDataDetected)
            {
                result.Add(0x3f);  // return '?'
            }
            return result.ToArray();
        }

        /// <summary>
        /// Maps an ASCII hex digit ('0'–'9', 'A'–'F', 'a'–'f') to 0–15, and anything else to -1.
        /// </summary>
        private static int HexToBin(int hexByte)
        {
            if (hexByte >= 0x30 && hexByte <= 0x39)
            {
                hexByte -= 0x30;
            }
            else if (hexByte >= 0x41 && hexByte <= 0x46)
            {
                hexByte = hexByte - 0x41 + 10;
            }
            else if (hexByte >= 0x61 && hexByte <= 0x66)
            {
                hexByte = hexByte - 0x61 + 10;
            }
            else
            {
                hexByte = -1;
            }
            return hexByte;
        }

        public static double FeetToMeters(double feet)
        {
            return feet * MetersPerFoot;
        }

        /// <summary>
        /// Divides by the same factor FeetToMeters multiplies by, so the two undo each other.
        /// </summary>
        public static double MetersToFeet(double meters)
        {
            return meters / MetersPerFoot;
        }

        /// <summary>
        /// 100 °C gives 212 °F; FahrenheitToCelsius applies the inverse formula.
        /// </summary>
        public static double CelsiusToFahrenheit(double temp)
        {
            return temp * 1.8 + 32.0;
        }

        public static double FahrenheitToCelsius(double temp)
        {
            return (temp - 32.0) / 1.8;
        }
    }
}
