/*
 * Implementations fill an existing CardInfo in place, since BuildCardInfo returns nothing, and
 * report a short Version.
 */
using CALNERO.Entity;
using System;

namespace CALNERO.Common
{
    public interface ICardInfoBuilder
    {
        
        /// <summary>
        /// 版本
        /// </summary>
        short Version { get; }

        /// <summary>
        /// 初始化CardInfo操作
        /// </summary>
        void BuildCardInfo(CardInfo cardInfo);  
    }
}
