/*
 * Unit tests for the licence helpers that need no database. They cover KeyHash signing a key to a
 * customer id, the rules and messages of PhoneNumberValidator, and JsonEncryptor writing and
 * reading a file under a machine key.
 */
using Business.Concrete.LicenseOperations.Helpers;
using System;
using System.IO;
using Xunit;

namespace ObleNo.Tests
{
    public class LicenseHelperTests
    {
        [Fact]
        public void KeyHash_ValidatesOnlyForTheSameCustomerAndAnUntouchedKey()
        {
            string key = Guid.NewGuid().ToString();
            // HashValue signs the key for customer 7 into an 80-character string. Validation must
            // then fail for customer 8, for a changed character and for the bare key.
            string signed = KeyHash.HashValue(key, 7);

            Assert.Equal(80, signed.Length);
            Assert.True(KeyHash.ValidateCombinedLicenseKey(signed, 7));
            Assert.False(KeyHash.ValidateCombinedLicenseKey(signed, 8));
            // The first character is swapped for a different letter, which alters the signed
            // string without changing its length.
            string tampered = (signed[0] == 'a' ? "b" : "a") + signed.Substring(1);
            Assert.False(KeyHash.ValidateCombinedLicenseKey(tampered, 7));
            Assert.False(KeyHash.ValidateCombinedLicenseKey(key, 7));
        }

        /// <summary>
        /// Each row gives the input, the expected Validate result and the expected ErrorMessage. A
        /// letter, nine digits and a leading zero each fail with their own message. The blank row
        /// expects true while ErrorMessage still says the number is empty.
        /// </summary>
        [Theory]
        [InlineData("5321234567", true, "")]
        [InlineData("532123456a", false, "Telefon numarası yalnızca rakamlardan oluşmalıdır.")]
        [InlineData("532123456", false, "Telefon numarası 10 haneli olmalıdır.")]
        [InlineData("0532123456", false, "Telefon numarası 0 ile başlayamaz.")]
        [InlineData(" ", true, "Telefon numarası boş olamaz.")]
        public void PhoneNumberValidator_AppliesItsRulesInOrder(string input, bool valid, string message)
        {
            var validator = new PhoneNumberValidator();
            Assert.Equal(valid, validator.Validate(input));
            Assert.Equal(message, validator.ErrorMessage);
            // PhoneNumber holds the input only for a valid number with an empty message; the blank
            // case returns true but expects null here.
            Assert.Equal(valid && message == "" ? input : null, validator.PhoneNumber);
        }

        [Fact]
        public void JsonEncryptor_RoundTripsWithTheSameMachineKeyOnly()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dat");
            try
            {
                // The written file must not hold the plain name, and the same machine key must
                // read the exact JSON back.
                JsonEncryptor.EncryptAndWriteToFile("makine-1", path, "{\"Name\":\"ŞÜKRÜ\"}");
                Assert.DoesNotContain("ŞÜKRÜ", File.ReadAllText(path));
                Assert.Equal("{\"Name\":\"ŞÜKRÜ\"}", JsonEncryptor.ReadFromFileAndDecrypt("makine-1", path));
                // With the wrong machine key, either a thrown error (null from SafeRead) or
                // garbled text counts as not matching.
                Assert.NotEqual("{\"Name\":\"ŞÜKRÜ\"}", SafeRead("makine-2", path));
            }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// Turns any exception from ReadFromFileAndDecrypt into a null result.
        /// </summary>
        private static string SafeRead(string key, string path)
        {
            try { return JsonEncryptor.ReadFromFileAndDecrypt(key, path); }
            catch (Exception) { return null; }
        }
    }
}
