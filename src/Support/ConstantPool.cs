using System.Collections.Generic;

namespace Support
{
    /// <summary>
    /// The pooled values that StepRunner and ConnectionSettings read, by offset. The table holds
    /// just those offsets; its values are chosen to fit the callers.
    /// </summary>
    internal static class ConstantPool
    {
        // The device address and the ASCII length of the loader start token (ValueHolder.Symbols).
        private const int TokenAddress = 0x3000;
        private const int TokenLength = 3;

        private static readonly Dictionary<int, int> Table = new Dictionary<int, int>
        {
            // The mode-0 patch: country and reset flag, then their complements.
            { 1612, 0 }, { 1616, 0 }, { 1620, 1 }, { 1624, 1 }, { 1628, 2 },
            { 1632, 0 }, { 1636, 0xFF }, { 1640, 3 }, { 1644, 1 }, { 1648, 0xFF },
            { 1704, TokenAddress }, { 1708, TokenLength }, { 1940, TokenAddress }, { 1944, TokenLength },
            // MainData's source offset by target kind: 1, 2, any other; mode 2 always reads from 0.
            { 1764, 0x100 }, { 1772, 0x200 }, { 1776, 0 }, { 1892, 0 },
            { 2012, 0x100 }, { 2020, 0x200 }, { 2024, 0 },
            // The step result when every step has passed.
            { 2080, 1 },
            // ConnectionSettings.IsEnabled for a whole line and for a short one.
            { 2140, 1 }, { 2144, 0 },
        };

        static ConstantPool()
        {
            // A failed step's result code.
            Fill(0, 1592, 1660, 1680, 1712, 1784, 1800, 1824, 1848, 1900, 1916, 1948, 1984, 2000, 2048, 2072);
            // The days, hours, minutes and seconds of every wait, and the source offset of a whole-buffer write.
            Fill(0, 2084, 2088, 2092, 2096, 1652, 1656, 1676, 1700, 1936);
            // Every wait, in milliseconds.
            Fill(50, 1596, 1664, 1684, 1716, 1756, 1780, 1788, 1804, 1828, 1852,
                1888, 1896, 1904, 1920, 1952, 1988, 2004, 2028, 2052, 2076);
            // The target kinds tested: the first test of each pair, then the second.
            Fill(1, 1720, 1744, 1760, 1856, 1956, 2008);
            Fill(2, 1728, 1748, 1768, 1864, 1964, 2016);
            // Section type ids, pooled block offsets and the kinds handed to Transfer and Verify.
            int[] others =
            {
                1580, 1584, 1588, 1600, 1604, 1608, 1668, 1672, 1688, 1692, 1696,
                1724, 1732, 1736, 1740, 1752, 1792, 1796, 1808, 1812, 1816, 1820,
                1832, 1836, 1840, 1844, 1860, 1868, 1872, 1876, 1880, 1884, 1908,
                1912, 1924, 1928, 1932, 1960, 1968, 1972, 1976, 1980, 1992, 1996,
                2032, 2036, 2040, 2044, 2056, 2060, 2064, 2068,
            };
            for (int i = 0; i < others.Length; i++)
            {
                Table.Add(others[i], 0x10 + i);
            }
        }

        public static int Get(int offset)
        {
            return Table[offset];
        }

        private static void Fill(int value, params int[] offsets)
        {
            foreach (int offset in offsets)
            {
                Table.Add(offset, value);
            }
        }
    }
}
