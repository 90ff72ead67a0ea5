namespace Game.Network.Message
{
    /// <summary>
    /// The lobby-side names of two codes: the user authentication request and the signup reply.
    /// </summary>
    public class LOBBYMSG
    {
        public const byte CL_WEBRADIUS_USER_AUTHEN_REQ = RadiusMsg.RADIUS_USER_AUTHEN;
        public const byte LC_USER_SIGNUP_RES = SignupMsg.USER_SIGN_UP_RES;
    }
}
