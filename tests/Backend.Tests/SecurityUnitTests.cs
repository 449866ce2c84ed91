/*
 * Checks that Encode and Decode reverse each other with a matching key and not with another key,
 * that bad input decodes to null, and that the hash and older password helpers give fixed outputs.
 */
using System;
using Xunit;

namespace Backend.Tests
{
    public class SecurityUnitTests
    {
        [Fact]
        public void DesDecodeGivesBackWhatEncodeGave()
        {
            string encoded = SecurityUnit.Encode("密码 abc", "k1");
            Assert.NotEqual("密码 abc", encoded);
            Assert.Equal("密码 abc", SecurityUnit.Decode(encoded, "k1"));
            // A wrong key does not give the plain text back.
            Assert.NotEqual("密码 abc", SecurityUnit.Decode(encoded, "k2"));
            Assert.Equal("x", SecurityUnit.Decode(SecurityUnit.Encode("x")));
            Assert.Equal("x", SecurityUnit.Decode(SecurityUnit.Encode("x", "")));
            // ToPassword gives the same text as Encode with the same key.
            Assert.Equal(encoded, SecurityUnit.ToPassword("密码 abc", "k1"));
        }

        [Fact]
        public void DecodeOfBadInputReturnsNull()
        {
            // Decode returns null for text it cannot decode instead of throwing.
            Assert.Null(SecurityUnit.Decode("not base64!", "k1"));
        }

        [Fact]
        public void Md5AndOldPassword()
        {
            // MD5Encode returns the digest as upper-case hex.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", SecurityUnit.MD5Encode("abc"));
            Assert.Equal("130001", SecurityUnit.ToPasswordOld("abc"));
            // Spaces and hyphens do not change ToPasswordOld's result.
            Assert.Equal("130001", SecurityUnit.ToPasswordOld(" a-b c "));
        }
    }
}
