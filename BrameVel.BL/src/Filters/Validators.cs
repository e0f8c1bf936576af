/*
 * Supplies string validators: one accepting any value, one accepting only non-empty runs of
 * digits.
 */
namespace BrameVel.BL.Filters
{
    internal class DefaultValidator : IValidator
    {
        public bool IsValid(string value)
        {
            return true;
        }
    }

    internal class OnlyNumbersValidator : IValidator
    {
        public bool IsValid(string value)
        {
            // Null, empty and whitespace-only values fail; any non-digit, including spaces or
            // signs, also fails, so " 12" and "-5" are rejected.
            if (value == null)
            {
                return false;
            }

            if (value.Trim().Length == 0)
            {
                return false;
            }

            var result = true;
            foreach (var c in value)
            {
                // char.IsDigit accepts any Unicode decimal digit, not only ASCII 0-9; the loop
                // stops at the first failure.
                result &= char.IsDigit(c);
                if (!result)
                {
                    break;
                }
            }

            return result;
        }
    }
}
