/*
 * Contract for a card reader. It covers connecting and disconnecting, reading, issuing and erasing
 * cards, checking cards against a chassis number, and keeping per-card balances chosen by
 * OperateType. When a card is placed on the reader, it is announced through one of the two events.
 */
using CALNERO.Entity;


namespace CALNERO.Common
{
    public interface ICard
    {
        /// <summary>
        /// 司机设置
        /// </summary>
        DriverSetting DriverSetting { get; set; }

        //是否开启读卡
        bool AutoRead { get; set; }

        //声明发卡器上卡立即触发
        event EmptyCardRequestHandler EmptyCardActived;
        //声明游戏机上卡立即触发
        event MotoCardRequestHandler MotoCardActived;

        /// <summary>
        /// 指示刷卡器尝试读取卡片
        /// </summary>
        void RequestCard();
        bool IsConnected();

        /// <summary>
        /// 读卡器连接方法
        /// </summary>
        bool Connect();
        /// <summary>
        /// 读卡器关闭
        /// </summary>
        bool Disconnect();

        /// <summary>
        /// 播放声音,针对带播放功能的读卡器有效
        /// </summary>
        void Beep(BeepType beepType);

        /// <summary>
        /// 获取卡ID
        /// </summary>
        uint RequestCardID();
        /// <summary>
        /// 锁定卡 //主要针对发卡器上面的卡操作
        /// 批量处理卡片时
        /// </summary>
        bool Lock(uint ID);
        bool UnLock();
        uint IssueCard(uint cardId, string chassisNumber);
        uint EraseCard(uint ID, string chassisNumber);

        //确认卡是否合法
        bool CheckCard(uint ID, string ChassisNumber);
        /// <summary>
        /// This overload checks a card by chassis number alone, with no card ID.
        /// </summary>
        bool CheckCard(string chasisNumber);
        bool InitAmount(uint id, uint amount, OperateType operateType);

        /// <summary>
        /// The balance comes back as a uint, so amounts are whole and never negative.
        /// </summary>
        uint ReadAmount(uint id, OperateType operateType);

        bool Increment(uint id, uint amount, OperateType operateType);
        /// <summary>
        /// Like InitAmount and Increment, this reports success as a bool rather than returning the
        /// new balance.
        /// </summary>
        bool Decrement(uint id, uint amount, OperateType operateType);

    }
}
