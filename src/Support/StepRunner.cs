namespace Support {
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    internal sealed class StepRunner : ValueHolder {
        
        /// <summary>
        /// This one block is reused for every section. Each step sets all six of its fields before
        /// calling the reporter, so nothing from an earlier section carries over. A new step must
        /// also set all six.
        /// </summary>
        private ValueBlock block = new ValueBlock();
        
        public StepRunner()
                : 
                base() {
        }
        
        /// <summary>
        /// Runs one stage of the update for input.Mode 0, 1, 2 or 4. Any other mode skips every
        /// step and returns the final result code at the end. A failed reporter call returns its
        /// own code at once, so no later section is sent and no later wait runs.
        /// </summary>
        public bool Advance(Channel channel, ProgressReporter reporter, StepInput input) {
            switch (input.Mode) {
                    case 0:
                    // Mode 0 sends up to three sections in order: main, header, loader. Each
                    // section is skipped when its flag is off, but the wait after it always runs.
                    if (input.MainEnabled) {
                        block.FirstCount = input.MainCount;
                        block.SecondCount = input.MainSize;
                        block.ThirdCount = ConstantPool.Get(1580);
                        block.FirstOffset = ((uint)(ConstantPool.Get(1584)));
                        block.SecondOffset = input.MainOffset;
                        block.ThirdOffset = input.MainAddress;
                        if ((reporter.Transfer(channel, input.MainImage, block, ConstantPool.Get(1588)) 
                            == false)) {
                            // A result code is returned as a bool by comparing a pooled value with
                            // zero.
                            return (ConstantPool.Get(1592) != 0);
                        }
                    }
                    WaitFor(ConstantPool.Get(1596));
                    if (input.HeaderEnabled) {
                        block.FirstCount = input.HeaderCount;
                        block.SecondCount = input.HeaderSize;
                        block.ThirdCount = ConstantPool.Get(1600);
                        block.FirstOffset = input.HeaderOffset;
                        block.SecondOffset = ((uint)(ConstantPool.Get(1604)));
                        block.ThirdOffset = ValueCodec.Checksum(input.HeaderImage);
                        if ((reporter.Transfer(channel, input.HeaderImage, block, ConstantPool.Get(1608)) 
                            == true)) {
                            // The patched buffer is sized from MainSize, not HeaderSize, because
                            // the same MainSize is passed as the length in the write below. Two of
                            // its bytes are copied from the header image.
                            byte[] patched = ByteBufferFactory.Create(input.MainSize);
                            patched[ConstantPool.Get(1612)] = input.HeaderImage[ConstantPool.Get(1616)];
                            patched[ConstantPool.Get(1620)] = input.HeaderImage[ConstantPool.Get(1624)];
                            // The next two bytes are derived by XOR from bytes already in patched,
                            // not from the header image. So they must stay after the copies above.
                            patched[ConstantPool.Get(1628)] = ((byte)(patched[ConstantPool.Get(1632)] ^ ConstantPool.Get(1636)));
                            patched[ConstantPool.Get(1640)] = ((byte)(patched[ConstantPool.Get(1644)] ^ ConstantPool.Get(1648)));
                            // Neither Write result changes the flow. Only the reporter calls can
                            // end the stage early. The patched block goes out before the main
                            // data, and both are written only after the header transfer succeeds.
                            channel.Write(patched, ((uint)(ConstantPool.Get(1652))), input.HeaderAddress, ((uint)(input.MainSize)));
                            channel.Write(input.MainData, ((uint)(ConstantPool.Get(1656))), input.MainDataAddress, ((uint)(input.MainSize)));
                        }
                        else {
                            return (ConstantPool.Get(1660) != 0);
                        }
                    }
                    WaitFor(ConstantPool.Get(1664));
                    if (input.LoaderEnabled) {
                        block.FirstCount = input.LoaderCount;
                        block.SecondCount = input.LoaderSize;
                        block.ThirdCount = ConstantPool.Get(1668);
                        block.FirstOffset = ((uint)(ConstantPool.Get(1672)));
                        block.SecondOffset = input.LoaderOffset;
                        block.ThirdOffset = input.LoaderAddress;
                        // The loader data is written only when Send reports success. A failed send
                        // returns the loader's failure code.
                        if ((reporter.Send(channel, input.LoaderImage, block) 
                            == true)) {
                            channel.Write(input.LoaderData, ((uint)(ConstantPool.Get(1676))), input.LoaderDataAddress, ((uint)(input.LoaderSize)));
                        }
                        else {
                            return (ConstantPool.Get(1680) != 0);
                        }
                    }
                    WaitFor(ConstantPool.Get(1684));
                    break;
                    case 1:
                    // The loader is prepared only when both the loader and the main image are
                    // enabled. With the loader alone, this step is skipped silently.
                    if ((input.LoaderEnabled && input.MainEnabled)) {
                        block.FirstCount = input.LoaderCount;
                        block.SecondCount = input.LoaderSize;
                        block.ThirdCount = ConstantPool.Get(1688);
                        block.FirstOffset = ((uint)(ConstantPool.Get(1692)));
                        block.SecondOffset = ((uint)(ConstantPool.Get(1696)));
                        block.ThirdOffset = ValueCodec.Checksum(input.LoaderImage);
                        if ((reporter.Prepare(channel, input.LoaderImage, block) 
                            == true)) {
                            // The encoded buffer sent after a successful prepare is Symbols in
                            // ASCII, not taken from the input. Its write address and length are
                            // fixed pooled values.
                            byte[] encoded1 = Encoding.ASCII.GetBytes(Symbols);
                            channel.Write(encoded1, ((uint)(ConstantPool.Get(1700))), ((uint)(ConstantPool.Get(1704))), ((uint)(ConstantPool.Get(1708))));
                        }
                        else {
                            return (ConstantPool.Get(1712) != 0);
                        }
                    }
                    WaitFor(ConstantPool.Get(1716));
                    // The main image is transferred whatever MainEnabled says. In this mode, only
                    // a failed main transfer stops the stage before the header step.
                    block.FirstCount = input.MainCount;
                    block.SecondCount = input.MainSize;
                    // ThirdCount depends on TargetKind. Two kinds are tested, and any other value
                    // falls to the last branch.
                    if (((int)(input.TargetKind) == ConstantPool.Get(1720))) {
                        block.ThirdCount = ConstantPool.Get(1724);
                    }
                    else {
                        if (((int)(input.TargetKind) == ConstantPool.Get(1728))) {
                            block.ThirdCount = ConstantPool.Get(1732);
                        }
                        else {
                            block.ThirdCount = ConstantPool.Get(1736);
                        }
                    }
                    block.FirstOffset = ((uint)(ConstantPool.Get(1740)));
                    block.SecondOffset = input.MainOffset;
                    if (((int)(input.TargetKind) == ConstantPool.Get(1744))) {
                        block.ThirdOffset = input.MainAddress;
                    }
                    else {
                        if (((int)(input.TargetKind) == ConstantPool.Get(1748))) {
                            block.ThirdOffset = input.MainAddress;
                        }
                        else {
                            block.ThirdOffset = input.MainAddress;
                        }
                    }
                    if ((reporter.Transfer(channel, input.MainImage, block, ConstantPool.Get(1752)) 
                                == true)) {
                        // Main data is written only after the transfer succeeds, with a wait
                        // before and after. The TargetKind branches below differ only in the
                        // pooled source offset.
                        WaitFor(ConstantPool.Get(1756));
                        if (((int)(input.TargetKind) == ConstantPool.Get(1760))) {
                            channel.Write(input.MainData, ((uint)(ConstantPool.Get(1764))), input.MainDataAddress, ((uint)(input.MainSize)));
                        }
                        else {
                            if (((int)(input.TargetKind) == ConstantPool.Get(1768))) {
                                channel.Write(input.MainData, ((uint)(ConstantPool.Get(1772))), input.MainDataAddress, ((uint)(input.MainSize)));
                            }
                            else {
                                channel.Write(input.MainData, ((uint)(ConstantPool.Get(1776))), input.MainDataAddress, ((uint)(input.MainSize)));
                            }
                        }
                        WaitFor(ConstantPool.Get(1780));
                    }
                    else {
                        return (ConstantPool.Get(1784) != 0);
                    }
                    WaitFor(ConstantPool.Get(1788));
                    if (input.HeaderEnabled) {
                        block.FirstCount = input.HeaderCount;
                        block.SecondCount = input.HeaderSize;
                        block.ThirdCount = ConstantPool.Get(1792);
                        block.FirstOffset = input.HeaderOffset;
                        block.SecondOffset = ((uint)(ConstantPool.Get(1796)));
                        block.ThirdOffset = ValueCodec.Checksum(input.HeaderImage);
                        if ((reporter.Send(channel, input.HeaderImage, block) 
                            == false)) {
                            return (ConstantPool.Get(1800) != 0);
                        }
                    }
                    WaitFor(ConstantPool.Get(1804));
                    // The block is filled even when verification is off. In that case nothing is
                    // sent for this section and the wait after it still runs.
                    if (input.ExtraEnabled) {
                        block.FirstCount = input.ExtraCount;
                        block.SecondCount = input.ExtraSize;
                        block.ThirdCount = ConstantPool.Get(1808);
                        block.FirstOffset = ((uint)(ConstantPool.Get(1812)));
                        block.SecondOffset = ((uint)(ConstantPool.Get(1816)));
                        block.ThirdOffset = ValueCodec.Checksum(input.ExtraImage);
                        // Verify is called only when VerifyEnabled is set. A failed verify ends
                        // the stage with its own code.
                        if (input.VerifyEnabled) {
                            if ((reporter.Verify(channel, input.ExtraImage, block, ConstantPool.Get(1820)) 
                                        == false)) {
                                return (ConstantPool.Get(1824) != 0);
                            }
                        }
                    }
                    WaitFor(ConstantPool.Get(1828));
                    if (input.ConfigEnabled) {
                        block.FirstCount = input.ConfigCount;
                        block.SecondCount = input.ConfigSize;
                        block.ThirdCount = ConstantPool.Get(1832);
                        block.FirstOffset = ((uint)(ConstantPool.Get(1836)));
                        block.SecondOffset = ((uint)(ConstantPool.Get(1840)));
                        block.ThirdOffset = ValueCodec.Checksum(input.ConfigImage);
                        if (input.VerifyEnabled) {
                            if ((reporter.Verify(channel, input.ConfigImage, block, ConstantPool.Get(1844)) 
                                        == false)) {
                                return (ConstantPool.Get(1848) != 0);
                            }
                        }
                    }
                    WaitFor(ConstantPool.Get(1852));
                    break;
                    case 2:
                    block.FirstCount = input.MainCount;
                    block.SecondCount = input.MainSize;
                    if (((int)(input.TargetKind) == ConstantPool.Get(1856))) {
                        block.ThirdCount = ConstantPool.Get(1860);
                    }
                    else {
                        if (((int)(input.TargetKind) == ConstantPool.Get(1864))) {
                            block.ThirdCount = ConstantPool.Get(1868);
                        }
                        else {
                            block.ThirdCount = ConstantPool.Get(1872);
                        }
                    }
                    block.FirstOffset = ((uint)(ConstantPool.Get(1876)));
                    block.SecondOffset = input.MainOffset;
                    // Unlike the other modes, this one sets a pooled value for ThirdOffset instead
                    // of MainAddress.
                    block.ThirdOffset = ((uint)(ConstantPool.Get(1880)));
                    if ((reporter.Transfer(channel, input.MainImage, block, ConstantPool.Get(1884)) 
                                == true)) {
                        WaitFor(ConstantPool.Get(1888));
                        channel.Write(input.MainData, ((uint)(ConstantPool.Get(1892))), input.MainDataAddress, ((uint)(input.MainSize)));
                        WaitFor(ConstantPool.Get(1896));
                    }
                    else {
                        return (ConstantPool.Get(1900) != 0);
                    }
                    WaitFor(ConstantPool.Get(1904));
                    if (input.HeaderEnabled) {
                        block.FirstCount = input.HeaderCount;
                        block.SecondCount = input.HeaderSize;
                        block.ThirdCount = ConstantPool.Get(1908);
                        block.FirstOffset = input.HeaderOffset;
                        block.SecondOffset = ((uint)(ConstantPool.Get(1912)));
                        block.ThirdOffset = ValueCodec.Checksum(input.HeaderImage);
                        if ((reporter.Send(channel, input.HeaderImage, block) 
                            == false)) {
                            return (ConstantPool.Get(1916) != 0);
                        }
                    }
                    WaitFor(ConstantPool.Get(1920));
                    break;
                    case 4:
                    // The loader is prepared the same way as in mode 1. It needs both the loader
                    // and the main image enabled.
                    if ((input.LoaderEnabled && input.MainEnabled)) {
                        block.FirstCount = input.LoaderCount;
                        block.SecondCount = input.LoaderSize;
                        block.ThirdCount = ConstantPool.Get(1924);
                        block.FirstOffset = ((uint)(ConstantPool.Get(1928)));
                        block.SecondOffset = ((uint)(ConstantPool.Get(1932)));
                        block.ThirdOffset = ValueCodec.Checksum(input.LoaderImage);
                        if ((reporter.Prepare(channel, input.LoaderImage, block) 
                            == true)) {
                            byte[] encoded2 = Encoding.ASCII.GetBytes(Symbols);
                            channel.Write(encoded2, ((uint)(ConstantPool.Get(1936))), ((uint)(ConstantPool.Get(1940))), ((uint)(ConstantPool.Get(1944))));
                        }
                        else {
                            return (ConstantPool.Get(1948) != 0);
                        }
                    }
                    WaitFor(ConstantPool.Get(1952));
                    block.FirstCount = input.MainCount;
                    block.SecondCount = input.MainSize;
                    if (((int)(input.TargetKind) == ConstantPool.Get(1956))) {
                        block.ThirdCount = ConstantPool.Get(1960);
                    }
                    else {
                        if (((int)(input.TargetKind) == ConstantPool.Get(1964))) {
                            block.ThirdCount = ConstantPool.Get(1968);
                        }
                        else {
                            block.ThirdCount = ConstantPool.Get(1972);
                        }
                    }
                    block.FirstOffset = ((uint)(ConstantPool.Get(1976)));
                    block.SecondOffset = input.MainOffset;
                    block.ThirdOffset = input.MainAddress;
                    // Here the main transfer is not followed by a data write at once. The header
                    // is sent first, and the main data is written afterwards, further down.
                    if ((reporter.Transfer(channel, input.MainImage, block, ConstantPool.Get(1980)) 
                                == false)) {
                        return (ConstantPool.Get(1984) != 0);
                    }
                    WaitFor(ConstantPool.Get(1988));
                    if (input.HeaderEnabled) {
                        block.FirstCount = input.HeaderCount;
                        block.SecondCount = input.HeaderSize;
                        block.ThirdCount = ConstantPool.Get(1992);
                        block.FirstOffset = input.HeaderOffset;
                        block.SecondOffset = ((uint)(ConstantPool.Get(1996)));
                        block.ThirdOffset = ValueCodec.Checksum(input.HeaderImage);
                        if ((reporter.Send(channel, input.HeaderImage, block) 
                            == false)) {
                            return (ConstantPool.Get(2000) != 0);
                        }
                    }
                    WaitFor(ConstantPool.Get(2004));
                    // The main data write comes after the header step, so a failed header send
                    // returns before any main data is written.
                    if (((int)(input.TargetKind) == ConstantPool.Get(2008))) {
                        channel.Write(input.MainData, ((uint)(ConstantPool.Get(2012))), input.MainDataAddress, ((uint)(input.MainSize)));
                    }
                    else {
                        if (((int)(input.TargetKind) == ConstantPool.Get(2016))) {
                            channel.Write(input.MainData, ((uint)(ConstantPool.Get(2020))), input.MainDataAddress, ((uint)(input.MainSize)));
                        }
                        else {
                            channel.Write(input.MainData, ((uint)(ConstantPool.Get(2024))), input.MainDataAddress, ((uint)(input.MainSize)));
                        }
                    }
                    WaitFor(ConstantPool.Get(2028));
                    if (input.ExtraEnabled) {
                        block.FirstCount = input.ExtraCount;
                        block.SecondCount = input.ExtraSize;
                        block.ThirdCount = ConstantPool.Get(2032);
                        block.FirstOffset = ((uint)(ConstantPool.Get(2036)));
                        block.SecondOffset = ((uint)(ConstantPool.Get(2040)));
                        block.ThirdOffset = ValueCodec.Checksum(input.ExtraImage);
                        if (input.VerifyEnabled) {
                            if ((reporter.Verify(channel, input.ExtraImage, block, ConstantPool.Get(2044)) 
                                        == false)) {
                                return (ConstantPool.Get(2048) != 0);
                            }
                        }
                    }
                    WaitFor(ConstantPool.Get(2052));
                    if (input.ConfigEnabled) {
                        block.FirstCount = input.ConfigCount;
                        block.SecondCount = input.ConfigSize;
                        block.ThirdCount = ConstantPool.Get(2056);
                        block.FirstOffset = ((uint)(ConstantPool.Get(2060)));
                        block.SecondOffset = ((uint)(ConstantPool.Get(2064)));
                        block.ThirdOffset = ValueCodec.Checksum(input.ConfigImage);
                        if (input.VerifyEnabled) {
                            if ((reporter.Verify(channel, input.ConfigImage, block, ConstantPool.Get(2068)) 
                                        == false)) {
                                return (ConstantPool.Get(2072) != 0);
                            }
                        }
                    }
                    WaitFor(ConstantPool.Get(2076));
                    break;
            }
            return (ConstantPool.Get(2080) != 0);
        }
        
        /// <summary>
        /// Waits the given number of milliseconds by looping until the deadline passes. The time is
        /// read again on each pass, and Application.DoEvents is called each time, so the interface
        /// keeps responding during the wait. The returned time is ignored by every caller here.
        /// </summary>
        private static System.DateTime WaitFor(int milliseconds) {
            System.DateTime now = System.DateTime.Now;
            // The span is built from four pooled values followed by the requested milliseconds.
            // The deadline is then taken from the start time and this span.
            System.TimeSpan span = new System.TimeSpan(ConstantPool.Get(2084), ConstantPool.Get(2088), ConstantPool.Get(2092), ConstantPool.Get(2096), milliseconds);
            System.DateTime until = now.Add(span);
            for (; until > now; now = System.DateTime.Now) {
                Application.DoEvents();
            }
            return System.DateTime.Now;
        }
    }
}
