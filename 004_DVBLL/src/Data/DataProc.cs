/*
 * Splits a byte buffer into chunks at each two-byte delimiter, drops the pair itself, and yields
 * the chunks lazily as the caller enumerates.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZALRINIA.BLL.Data
{
    public static class DataProc
    {
        /// <summary>
        /// A lone splitByte1 that is not followed by splitByte2 is kept as data. With the pair 0D
        /// 0A, the buffer [41 0D 0D 0A 42] yields [41 0D] and then [42].
        /// </summary>
        public static IEnumerable<byte[]> SplitByDelimeter(byte splitByte1, byte splitByte2, byte[] buffer)
        {
            List<byte> tempList = new List<byte>();
            bool r_found = false;
            foreach (byte b in buffer)
            {
                if (!r_found)
                {
                    if (b == splitByte1)
                    {
                        r_found = true;
                        continue;
                    }
                    else {
                        tempList.Add(b);
                        continue;
                    }
                }
                else
                {
                    if (b == splitByte2)
                    {
                        // ToArray copies the bytes, so clearing tempList afterwards leaves already
                        // yielded chunks intact.
                        yield return tempList.ToArray();
                        r_found = false;
                        tempList.Clear();
                        continue;
                    }
                    else
                    {
                        tempList.Add(splitByte1);
                        r_found = b == splitByte1;
                        if (!r_found) tempList.Add(b);
                        continue;
                    }
                }
            }
            // The remainder is always yielded, so an empty buffer, or one ending in the pair,
            // gives a final empty array.
            yield return tempList.ToArray();
        }
    }
}
