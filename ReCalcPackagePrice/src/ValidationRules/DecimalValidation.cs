/*
 * WPF validation rule that rejects blank text and any text Decimal.TryParse cannot read as a
 * number.
 */
using System;
using System.Windows.Controls;

namespace ReCalcPackagePrice.ValidationRules
{
    public class DecimalValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // The cast assumes the bound value arrives as a string; null counts as blank.
            if (String.IsNullOrWhiteSpace((string)value))
            {
                return new ValidationResult(false, "0以上の数値を入力して下さい。");
            }
            decimal number;
            // The one-argument TryParse parses with the current thread culture, not the
            // cultureInfo argument.
            if (!Decimal.TryParse(value.ToString(), out number))
            {
                return new ValidationResult(false, "半角数字を入力して下さい。");
            }
            return new ValidationResult(true, null);
        }
    }
}
