/*
 * Checks a phone number string against rules in order: digits only, exactly ten characters, no
 * leading zero. The first rule that fails sets ErrorMessage and returns false, and only full
 * success stores the input in PhoneNumber.
 */
using System.Linq;

namespace Business.Concrete.LicenseOperations.Helpers
{
    public class PhoneNumberValidator
    {
        public string PhoneNumber { get; private set; }
        public string ErrorMessage { get; private set; }

        public bool Validate(string input)
        {
            ErrorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(input))
            {
                ErrorMessage = "Telefon numarası boş olamaz.";
                // Blank input sets a message yet returns true and leaves PhoneNumber unchanged, so
                // a caller has to look at ErrorMessage as well as the result.
                return true;
            }

            // Sadece rakamlar olmalı
            if (!input.All(char.IsDigit))
            {
                ErrorMessage = "Telefon numarası yalnızca rakamlardan oluşmalıdır.";
                return false;
            }

            // Tam olarak 10 haneli olmalı
            if (input.Length != 10)
            {
                ErrorMessage = "Telefon numarası 10 haneli olmalıdır.";
                return false;
            }

            // 0 ile başlayamaz
            if (input.StartsWith("0"))
            {
                ErrorMessage = "Telefon numarası 0 ile başlayamaz.";
                return false;
            }

            // PhoneNumber keeps the last accepted value across calls; a failed call does not clear
            // it.
            PhoneNumber = input;
            return true;
        }
    }
}
