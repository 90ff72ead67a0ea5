using System.Text;

/// <summary>
/// Writes an amount in Chinese capital numerals.
/// </summary>
public static class DigitToChnText
{
    private const string Digits = "零壹贰叁肆伍陆柒捌玖";
    private static readonly string[] Units = { "", "拾", "佰", "仟" };
    private static readonly string[] Sections = { "", "万", "亿" };

    /// <summary>
    /// The whole number in digits as it is written out, e.g. "100500" as "壹拾万零伍佰": each
    /// group of four digits ends with its section (万, 亿) unless it is all zeros, and a run of
    /// zeros before a digit reads as one 零.
    /// </summary>
    public static string fnConvertToBig(string digits)
    {
        string number = digits.TrimStart('0');
        if (number.Length == 0)
        {
            return "零";
        }
        StringBuilder big = new StringBuilder();
        bool zero = false;
        bool sectionShown = false;
        for (int i = 0; i < number.Length; i++)
        {
            int place = number.Length - 1 - i;
            int digit = number[i] - '0';
            if (digit == 0)
            {
                zero = true;
            }
            else
            {
                if (zero)
                {
                    big.Append('零');
                }
                zero = false;
                sectionShown = true;
                big.Append(Digits[digit]).Append(Units[place % 4]);
            }
            if (place % 4 == 0)
            {
                if (sectionShown)
                {
                    big.Append(Sections[place / 4]);
                }
                sectionShown = false;
            }
        }
        return big.ToString();
    }
}
