/*
 * Turns a byte message ID into a readable log label and decides which IDs are kept out of logging.
 */
using System;

#pragma warning disable 1591

namespace Game.Network.Message
{
    public class MsgID
    {
        /// <summary>
        /// Every result starts with "0x" and the ID as two uppercase hex digits, so 0xD5 gives
        /// "0xD5 GameMsg.RADIUS_GET_GRAND_AWARD_REQ". IDs without a case keep the hex prefix as
        /// well.
        /// </summary>
        public static String ToString(byte id)
        {
            switch (id)
            {
                case LobbyMsg.RADIUS_GET_GRAND_AWARD_REQ                       : return "0x"+ id.ToString("X2") + " GameMsg.RADIUS_GET_GRAND_AWARD_REQ";
                case LobbyMsg.RADIUS_GET_GRAND_AWARD_RES                       : return "0x"+ id.ToString("X2") + " GameMsg.RADIUS_GET_GRAND_AWARD_RES";
                case LobbyMsg.RADIUS_GET_LOBBY_BULL_REQ                        : return "0x"+ id.ToString("X2") + " GameMsg.RADIUS_GET_LOBBY_BULL_REQ";
                case LobbyMsg.RADIUS_GET_LOBBY_BULL_RES                        : return "0x"+ id.ToString("X2") + " GameMsg.RADIUS_GET_LOBBY_BULL_RES";
                default                                                             : return "0x"+ id.ToString("X2") + " Unkown Message ID";
            }
        }
        /// <summary>
        /// Returns true only for 0x12 and 0xFF; every other ID, including the four lobby IDs,
        /// yields false.
        /// </summary>
        public static bool SkipLog(byte id)
        {
            bool bSkip = false;
            switch(id)
            {
                case 0x12                                              : bSkip = true; break;
                case 0xFF                                              : bSkip = true; break;
                default                                                : break;
            }
            return bSkip;
        }
    }
 }
