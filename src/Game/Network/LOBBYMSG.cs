namespace Game.Network.Message
{
    /// <summary>
    /// The lobby-side names of two codes: the user authentication request and the signup reply.
    /// On the wire the signup reply is SignupMsg.USER_SIGN_UP_RES, which is also the lobby's
    /// authentication reply (2), so SignupNetMgr hands it to the systems under a code of its own
    /// that no other reply uses.
    /// </summary>
    public class LOBBYMSG
    {
        public const byte CL_WEBRADIUS_USER_AUTHEN_REQ = RadiusMsg.RADIUS_USER_AUTHEN;
        public const byte LC_USER_SIGNUP_RES = 200;
    }
}
