/*
 * Holds one player's table data as public fields with no validation, so callers read and write
 * them directly. The constructor runs Clear, which makes a new instance identical to a reset one,
 * so a single object can be reused for another player.
 */
using System;

namespace Game.Data
{
    /// <summary>
    /// 玩家节点数据
    /// </summary>
    public class PlayerNodeDef
    {
        public Int32 UserId;
        public string UserName;

        public Int32 iTitleNameID;
        /// <summary>
        /// Reset to -1 rather than 0, unlike every other numeric field, so 0 is not its cleared
        /// value.
        /// </summary>
        public sbyte TableNumExtra;

        public sbyte SexType;  // 性别
        public sbyte VipType;  // 玩家Vip信息

        public sbyte cIfReady;

        public sbyte cDisconnectType;

        public Int32 ExpValue;   // 玩家的经验值
        public Int32 iCompeteAmount;  // 玩家的竞技值

        public Int32 iBuffA0;   // 当前身上已经实现的buff类型 （是否获取双倍经验你）
        public Int32 iBuffA1;   // 当前身上已经实现的buff类型 （是否击杀双倍得分）
        public Int32 iBuffA2;

        public Int32 iBuffB0;   // 当前身上已经实现的buff类型 （是否获取双倍竞技值）
        public Int32 iBuffB1;   // 当前身上已经实现的buff类型 （是否验证码）
        public Int32 iBuffB2;

        public int FirstMoney;
        public int SecondMoney;
        public int ThirdMoney;

        public int iPowerTool; // 战力
        public int iAchievePoint;  // 成就点数
        public string szAchieveName;  // 成就名称

        public string NickName;

        /// <summary>
        /// 初始化玩家数据
        /// </summary>
        public PlayerNodeDef()
        {
            // Because of this call, Clear alone defines the defaults.
            Clear();
        }

        /// <summary>
        /// 清空玩家数据
        /// </summary>
        public void Clear()
        {
            // Every field must be reset here, or a reused instance keeps the previous player's
            // value.
            this.UserId = 0;
            this.UserName = string.Empty;

            this.iTitleNameID = 0;
            this.TableNumExtra = -1;

            this.SexType = 0;
            this.VipType = 0;

            this.cIfReady = 0;

            this.cDisconnectType = 0;

            this.ExpValue = 0;
            this.iCompeteAmount = 0;

            this.iBuffA0 = 0;
            this.iBuffA1 = 0;
            this.iBuffA2 = 0;

            this.iBuffB0 = 0;
            this.iBuffB1 = 0;
            this.iBuffB2 = 0;

            this.FirstMoney = 0;
            this.SecondMoney = 0;
            this.ThirdMoney = 0;
            this.iPowerTool = 0;
            this.iAchievePoint = 0;
            // Resets to a fixed display text rather than an empty string, unlike the other
            // strings.
            this.szAchieveName = "暂未开放";

            this.NickName = string.Empty;
        }
    }
}
