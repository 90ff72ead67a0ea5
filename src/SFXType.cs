/// <summary>
/// The lobby's sound effects.
/// </summary>
public enum SFXType
{
    eGET_GIFT_SUCCESS,
    eADD_MONEY,
}
