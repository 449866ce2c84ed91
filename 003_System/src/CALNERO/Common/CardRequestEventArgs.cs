/*
 * Event arguments for a card request that carry the card ID, a Handled flag and two counters.
 * Handlers call BeginProcess before their work and EndProcess after it, and Done reports whether
 * all started work has finished. Both subclasses override Done to return true at once, so their
 * counters are never checked.
 */
using System;

namespace CALNERO.Common
{
    public class CardRequestEventArgs
    {
        private uint id;
        public uint Id
        {
            get { return id; }
            set { id = value; }
        }

        private bool handled;
        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }

        /// <summary>
        /// BeginProcess and EndProcess both lock on this, so concurrent handlers do not lose
        /// increments.
        /// </summary>
        private object objLock = new Object();
        //加锁
        int beginCount = 0; //开始事件数量
        int endCount = 0; //结束事件数量

        public CardRequestEventArgs(uint id)
        {
            Id = id;
            // Handled starts false, and Done never reads it.
            Handled = false;
        }

        /// <summary>
        /// 处理开始
        /// </summary>
        public void BeginProcess()
        {
            lock (objLock)
            {
                beginCount++;

            }
        }

        /// <summary>
        /// 处理结束
        /// </summary>
        public void EndProcess()
        {
            lock (objLock)
            {
                endCount++;
            }
        }

        /// <summary>
        /// 是否执行完成
        /// </summary>
        public virtual bool Done()
        {
            // True only after at least one BeginProcess and the same number of EndProcess calls.
            // For example, 0 and 0 gives false, 2 begins with 1 end gives false, and 2 and 2 gives
            // true.
            return beginCount > 0 && beginCount == endCount;
        }
    }
    
    /// <summary>
    /// 子类定义发卡器上卡立即触发
    /// </summary>
    public class EmptyCardRequestEventArgs : CardRequestEventArgs
    {
        public EmptyCardRequestEventArgs(uint id) : base(id) { }
        public override bool Done()
        {
            return true;
        }
    }

    /// <summary>
    /// 子类定义游戏机上卡立即触发
    /// </summary>
    public class MotoCardRequestEventArgs : CardRequestEventArgs
    {
        private string chassisNumber;

        public string ChassisNumber
        {
            get { return chassisNumber; }
            set { chassisNumber = value; }
        }

        public MotoCardRequestEventArgs(uint id, string chassisNumber) : base(id) 
        {
            this.chassisNumber = chassisNumber;
        }
        public override bool Done()
        {
            return true;
        }
    }
}
