/*
 * Tests the format checks for e-mail addresses, numbers, phone numbers, IP addresses and identity
 * card numbers, including a time limit on a bad e-mail address and a culture switch for the
 * 15-digit card form.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Backend.Tests
{
    public class VerifyUnitTests
    {
        [Fact]
        public void FormatsOfContactsAndNumbers()
        {
            // Surrounding spaces are accepted, a domain without a dot is not, and null gives
            // false.
            Assert.True(VerifyUnit.IsEmail(" a.b-c@mail.example.com "));
            Assert.False(VerifyUnit.IsEmail("a@b"));
            Assert.False(VerifyUnit.IsEmail(null));
            Assert.True(VerifyUnit.IsNumber("120"));
            // IsNumber rejects a leading zero, and IsDecimal needs digits after the point.
            Assert.False(VerifyUnit.IsNumber("012"));
            Assert.True(VerifyUnit.IsDecimal("-3.50"));
            Assert.False(VerifyUnit.IsDecimal("3."));
            Assert.True(VerifyUnit.IsMobile("13812345678"));
            // Changing the second digit, adding a twelfth digit or adding a letter each makes the
            // mobile number fail.
            Assert.False(VerifyUnit.IsMobile("12812345678"));
            Assert.False(VerifyUnit.IsMobile("138123456789"));
            Assert.False(VerifyUnit.IsMobile("13812345678x"));
            Assert.True(VerifyUnit.IsTel("+86 010-12345678"));
            // IsTel needs the separator between area code and number.
            Assert.False(VerifyUnit.IsTel("01012345678"));
            // Each part is checked against 0 to 255 with leading zeros allowed, so "01" passes and
            // 256 fails.
            Assert.True(VerifyUnit.CheckIp("192.168.01.255"));
            Assert.False(VerifyUnit.CheckIp("256.1.1.1"));
        }

        [Fact]
        public void EmailCheckEndsQuicklyOnALongBadAddress()
        {
            // Runs on a pool thread so a slow check shows up as a failed Wait after 5 seconds
            // instead of blocking the run.
            Task<bool> check = Task.Run(() => VerifyUnit.IsEmail(new string('a', 40) + "!"));
            Assert.True(check.Wait(TimeSpan.FromSeconds(5)));
            Assert.False(check.Result);
        }

        [Fact]
        public void IdentityCardChecksDigitProvinceAndBirth()
        {
            // The final check character is accepted in either case; each false case below changes
            // one part: the last character, the first two digits or a birth digit.
            Assert.True(VerifyUnit.CheckIDCard("11010519491231002X"));
            Assert.True(VerifyUnit.CheckIDCard("11010519491231002x"));
            Assert.False(VerifyUnit.CheckIDCard("110105194912310021"));
            Assert.False(VerifyUnit.CheckIDCard("99010519491231002X"));
            Assert.False(VerifyUnit.CheckIDCard("11010519491331002X"));
            // The 15-digit form reads its birth as yy-MM-dd under any culture of the host, here Chinese.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The old culture is saved and restored in finally, so other tests keep it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            try
            {
                Assert.True(VerifyUnit.CheckIDCard("110105491231002"));
                Assert.False(VerifyUnit.CheckIDCard("110105491331002"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // A 13-character number matches neither the 15- nor the 18-character form and fails.
            Assert.False(VerifyUnit.CheckIDCard("1101054912310"));
        }
    }
}
