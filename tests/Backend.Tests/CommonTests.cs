/*
 * Checks the Common helpers for registry and configuration access, hex conversion, width-aware
 * string cutting, amounts in Chinese capitals and check codes. Parallel runs are turned off for
 * the whole test assembly, so these and the database tests never run at the same time.
 */
using System;
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    public class CommonTests
    {
        [Fact]
        public void RegistryValueIsWrittenAndReadBack()
        {
            string value = Guid.NewGuid().ToString();
            // A fresh GUID each run makes sure the value read back was written now. A name that
            // was never written reads as an empty string.
            Assert.True(Common.WtRegedit("BackendTest", value));
            Assert.Equal(value, Common.GetRegistMsg("BackendTest"));
            Assert.Equal("", Common.GetRegistMsg("NoSuchValue"));
        }

        [Fact]
        public void ConfigurationValueComesFromAppSettings()
        {
            // The value comes from the test project's appSettings; a missing key gives null,
            // unlike the registry, which gives an empty string.
            Assert.Equal("Back end", Common.GetConfiguration("SiteName"));
            Assert.Null(Common.GetConfiguration("NoSuchKey"));
        }

        [Fact]
        public void HexConversionsRoundTrip()
        {
            // StrToHex writes each character as its code in hex, separated by spaces, and HextoStr
            // reverses that.
            Assert.Equal("41 42 4E2D", Common.StrToHex("AB中"));
            Assert.Equal("AB中", Common.HextoStr("41 42 4E2D"));
            // With the separator flag each GB2312 byte is written as a separate hex pair joined by
            // commas; without it the pairs run together.
            Assert.Equal("d6,d0,41", Common.ToHex("中A", "GB2312", true));
            Assert.Equal("d6d020", Common.ToHex("中", "GB2312", false));
            Assert.Equal("中A", Common.UnHex("d6,d0,41", "GB2312"));
            // A control character survives the GB2312 round trip.
            Assert.Equal("\tA", Common.UnHex(Common.ToHex("\tA", "GB2312", false), "GB2312"));
        }

        [Fact]
        public void UnHexReadsALoneLastDigitAsAByteAndRefusesBadInput()
        {
            // The lone trailing "2" becomes the byte 0x02. A non-hex digit throws
            // ArgumentException and null input throws ArgumentNullException.
            Assert.Equal("A\u0002", Common.UnHex("41 2", "GB2312"));
            Assert.Throws<ArgumentException>(() => Common.UnHex("4G", "GB2312"));
            Assert.Throws<ArgumentNullException>(() => Common.UnHex(null, "GB2312"));
        }

        [Fact]
        public void StringLengthsAndCuts()
        {
            // DelStr drops the control characters and the comma and leaves the letters.
            Assert.Equal("ab", Common.DelStr("a\u0001,\u001Fb"));
            // Width counts GB2312 bytes: 中 counts 2 and a counts 1, giving 3.
            Assert.Equal(3, Common.GetGB2312Len("中a"));
            // Cuts by byte width: 4 keeps exactly the two Chinese characters. A width beyond the
            // string returns it whole, and a negative width returns an empty string.
            Assert.Equal("中文", Common.SubString("中文ab", 4));
            Assert.Equal("ab", Common.SubString("ab", 10));
            Assert.Equal("", Common.SubString("ab", -1));
        }

        [Fact]
        public void GetSubStringListSplitsByWidth()
        {
            List<string> list = new List<string>();
            // Splits into pieces of at most 4 byte-width units: six letters give 4 + 2, and four
            // Chinese characters give two pairs.
            Common.GetSubStringList("abcdef", 4, list);
            Assert.Equal(new[] { "abcd", "ef" }, list);
            list.Clear();
            Common.GetSubStringList("中文字符", 4, list);
            Assert.Equal(new[] { "中文", "字符" }, list);
        }

        [Fact]
        public void AmountInChineseCapitals()
        {
            // Covers jiao and fen, the 零 for skipped places in 1005, the 亿 unit, zero, and a minus
            // sign written as 负.
            Assert.Equal("壹仟贰佰叁拾肆元伍角陆分", Common.GetNumToCNNum(1234.56m));
            Assert.Equal("壹仟零伍元整", Common.GetNumToCNNum(1005m));
            Assert.Equal("壹亿元整", Common.GetNumToCNNum(100000000m));
            Assert.Equal("零元整", Common.GetNumToCNNum(0m));
            Assert.Equal("负壹佰元整", Common.GetNumToCNNum(-100m));
            // 10^13 is outside the range the method spells out, and it returns the dash string
            // instead.
            Assert.Equal("-------", Common.GetNumToCNNum(10000000000000m));
        }

        [Fact]
        public void CheckCodeHasDigitsAndCapitalsOnly()
        {
            // The four patterns below split digits and capital letters into alternating halves.
            // Together they require every half to occur somewhere in the 400 characters.
            string code = Common.GetCheckCode(400);
            Assert.Equal(400, code.Length);
            Assert.Matches("^[0-9A-Z]+$", code);
            // Both odd and even digits and letters appear.
            Assert.Matches("[13579]", code);
            Assert.Matches("[02468]", code);
            Assert.Matches("[BDFHJLNPRTVXZ]", code);
            Assert.Matches("[ACEGIKMOQSUWY]", code);
        }
    }
}
