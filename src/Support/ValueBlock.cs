/*
 * Holds three counts and three offsets as public fields, with no code here that sets, reads or
 * checks them.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
namespace Support
{
    sealed class ValueBlock
    {
        public UInt32 FirstCount;
        public Int32 SecondCount;
        public Int32 ThirdCount;
        public UInt32 FirstOffset;
        public UInt32 SecondOffset;
        public UInt32 ThirdOffset;
    }
}
