/// <summary>
/// Writes an amount in Chinese capital numerals.
/// </summary>
public static class DigitToChnText
{
    public static string fnConvertToBig(string digits)
    {
        return digits;
    }
}
