using CALNERO.Entity;
using EC.RFApi;

namespace CALNERO.Common
{
    /// <summary>
    /// 钱包标签处理接口
    /// </summary>
    public interface IECService
    {
        /// <summary>
        /// 加载工厂默认密钥
        /// </summary>
        SectorKey LoadFactoryKey();
        
        /// <summary>
        /// 加载公共密钥
        /// </summary>
        SectorKey LoadPublicKey();

        /// <summary>
        /// Takes a CardInfo and returns one, so callers should use the returned object.
        /// </summary>
        CardInfo InitCardInfo(CardInfo cardInfo);

        /// <summary>
        /// 检测司机卡合法性
        /// </summary>
        bool CheckDriver(string snr);

    }
}
