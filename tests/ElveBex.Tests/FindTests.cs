/*
 * Checks the find helpers' matching rules for keywords, data bytes, addresses and order options,
 * one theory row per case, and then the two find drop-downs that parse hex text and keep a stack
 * of remembered entries. The pure IsMatch checks run directly on the test thread. The drop-down
 * tests build real controls, so they run inside Ui.Run on its STA thread and dispose each control
 * there.
 */
using System;
using System.Linq;
using ElveBex.Components.Find;
using ElveBex.Components.Find.Enumerations;
using ElveBex.Components.Find.Helpers;
using ElveBex.Tests.Helpers;
using Xunit;

namespace ElveBex.Tests
{
    public class FindTests
    {
        /// <summary>
        /// The "Licht an"/"AN" and "licht_an"/"LICHT_AN" rows expect a match, so keyword matching
        /// is expected to ignore case.
        /// </summary>
        [Theory]
        [InlineData("LICHT_AN", "cht", FindKeywordMatches.Partial, true)]
        [InlineData("LICHT_AN", "XYZ", FindKeywordMatches.Partial, false)]
        [InlineData("LICHT_AN", "LICHT", FindKeywordMatches.StartsWith, true)]
        [InlineData("LICHT_AN", "AN", FindKeywordMatches.StartsWith, false)]
        [InlineData("Licht an", "AN", FindKeywordMatches.EndsWith, true)]
        [InlineData("LICHT_AN", "LICHT", FindKeywordMatches.EndsWith, false)]
        [InlineData("licht_an", "LICHT_AN", FindKeywordMatches.Exact, true)]
        [InlineData("LICHT_AN", "LICHT", FindKeywordMatches.Exact, false)]
        public void KeywordMatchesByMode(string value, string keyword, FindKeywordMatches match, bool expected)
        {
            Assert.Equal(expected, FindKeyword.IsMatch(value, keyword, match));
        }

        /// <summary>
        /// The rows fix what each mode means. With {1,2,3} and {1,3}, Partial is false, so a match
        /// needs a contiguous run of bytes rather than bytes picked in order. With {1} and {1,1},
        /// EndsWith is false, so a pattern longer than the value never matches.
        /// </summary>
        [Theory]
        [InlineData(new byte[] { 1, 2, 3 }, new byte[] { 2, 3 }, FindDataMatches.Partial, true)]
        [InlineData(new byte[] { 1, 2, 3 }, new byte[] { 1, 3 }, FindDataMatches.Partial, false)]
        [InlineData(new byte[] { 1, 2, 3 }, new byte[] { 1, 2 }, FindDataMatches.StartsWith, true)]
        [InlineData(new byte[] { 1, 2, 3 }, new byte[] { 2, 3 }, FindDataMatches.StartsWith, false)]
        [InlineData(new byte[] { 1, 2, 3 }, new byte[] { 2, 3 }, FindDataMatches.EndsWith, true)]
        [InlineData(new byte[] { 1 }, new byte[] { 1, 1 }, FindDataMatches.EndsWith, false)]
        [InlineData(new byte[] { 1, 2 }, new byte[] { 1, 2 }, FindDataMatches.Exact, true)]
        [InlineData(new byte[] { 1, 2, 3 }, new byte[] { 1, 2 }, FindDataMatches.Exact, false)]
        public void DataMatchesByMode(byte[] value, byte[] data, FindDataMatches match, bool expected)
        {
            Assert.Equal(expected, FindData.IsMatch(value, data, match));
        }

        [Theory]
        [InlineData(0x1234u, FindAddressMatches.Exact, true)]
        [InlineData(0x1235u, FindAddressMatches.Exact, false)]
        [InlineData(0x1235u, FindAddressMatches.InRange, true)]
        [InlineData(0x1236u, FindAddressMatches.InRange, false)]
        [InlineData(0x1233u, FindAddressMatches.InRange, false)]
        public void AddressMatchesByMode(uint address, FindAddressMatches match, bool expected)
        {
            // The range starts at 0x1234 and is 2 long, so InRange covers 0x1234 and 0x1235.
            // 0x1236 lies just past its end and 0x1233 just before its start.
            Assert.Equal(expected, FindAddress.IsMatch(0x1234, 2, address, match));
        }

        [Theory]
        [InlineData("PROF&R", FindOrderOptionMatches.Partial, true)]
        [InlineData("RADIO", FindOrderOptionMatches.StartsWith, false)]
        [InlineData("radio", FindOrderOptionMatches.EndsWith, true)]
        [InlineData("NAVI_PROF", FindOrderOptionMatches.Exact, false)]
        [InlineData("PROF", FindOrderOptionMatches.ExactWord, true)]
        [InlineData("NAVI_PRO", FindOrderOptionMatches.ExactWord, false)]
        [InlineData("RADI", FindOrderOptionMatches.ExactWord, false)]
        public void OrderOptionMatchesByMode(string orderOption, FindOrderOptionMatches match, bool expected)
        {
            // All rows test against "NAVI_PROF&RADIO". "radio" matches with EndsWith, so case is
            // ignored. ExactWord accepts "PROF", which is a whole piece of the value, but rejects
            // the cut-off pieces "NAVI_PRO" and "RADI".
            Assert.Equal(expected, FindOrderOption.IsMatch("NAVI_PROF&RADIO", orderOption, match));
        }

        [Theory]
        [InlineData("0A 1b,2C", true)]
        [InlineData("0A1B2C", true)]
        [InlineData("0A1", false)]
        [InlineData("0G", false)]
        [InlineData(" ", false)]
        public void DataDropDownParsesHexBytes(string text, bool valid)
        {
            // Hex pairs may be separated by spaces or commas or written with nothing between them,
            // and the case of the digits does not matter. An odd digit count, a non-hex digit or
            // blank text is invalid, and then Data is expected to be null.
            Ui.Run(() =>
            {
                using (var dropDown = new DataFindDropDown { Text = text })
                {
                    Assert.Equal(valid, dropDown.IsValid);
                    Assert.Equal(valid ? new byte[] { 0x0A, 0x1B, 0x2C } : null, dropDown.Data);
                }
            });
        }

        [Theory]
        [InlineData("1234ABCD", true, 0x1234ABCDu)]
        [InlineData("12X4", false, 0u)]
        [InlineData("", false, 0u)]
        public void AddressDropDownParsesHex(string text, bool valid, uint address)
        {
            // Invalid text, empty text included, is expected to leave Address at 0.
            Ui.Run(() =>
            {
                using (var dropDown = new AddressFindDropDown { Text = text })
                {
                    Assert.Equal(valid, dropDown.IsValid);
                    Assert.Equal(address, dropDown.Address);
                }
            });
        }

        [Fact]
        public void StackKeepsValidEntriesMostRecentFirstUpToTheMaximum()
        {
            Ui.Run(() =>
            {
                // From the serialized entries, "ZZ" is dropped as invalid hex and "a" as a repeat
                // of "A" that differs only in case. After three entries the maximum is reached, so
                // "D" is cut off, leaving A, B, C.
                using (var dropDown = new AddressFindDropDown { MaximumStackLength = 3, SerializedStack = "A\r\nZZ\r\nB\r\na\r\nC\r\nD" })
                {
                    Assert.Equal(new[] { "A", "B", "C" }, dropDown.Items.Cast<string>());

                    // "c" equals the stored C apart from case and moves it to the top instead of
                    // adding a copy: C, A, B. "E" then goes on top and pushes B out: E, C, A. "X"
                    // is not hex and is not pushed.
                    dropDown.Text = "c";
                    dropDown.PushCurrentToStack();
                    dropDown.Text = "E";
                    dropDown.PushCurrentToStack();
                    dropDown.Text = "X";
                    dropDown.PushCurrentToStack();

                    Assert.Equal(string.Join(Environment.NewLine, "E", "C", "A"), dropDown.SerializedStack);
                }
            });
        }
    }
}
