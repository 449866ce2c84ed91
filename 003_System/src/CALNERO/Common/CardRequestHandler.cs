/*
 * Delegate signatures for the two card events, plus OperateType, which chooses the balance that
 * the ICard amount methods read or change.
 */
namespace CALNERO.Common
{
    public delegate void EmptyCardRequestHandler(object sender, EmptyCardRequestEventArgs args);
    public delegate void MotoCardRequestHandler(object sender, MotoCardRequestEventArgs args);
    public delegate void RequestWrapper(MotoCardRequestHandler handler, object sender, MotoCardRequestEventArgs args);

    //操作类型
    public enum OperateType
    {
        Account = 0,
        Oil = 1,
        Part = 2,
    }

    public delegate void ICCardActionHandle(MotoCardRequestEventArgs args);
}
