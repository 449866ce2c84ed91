// Stand-in for the host application's sign-in: it keeps the operator that the host signed in
// and hands it back. It signs nobody in by itself and checks no password.
namespace EC.Code
{
    /// <summary>
    /// The signed-in operator.
    /// </summary>
    public class OperatorModel
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string PartOrg { get; set; }
    }

    public class OperatorProvider
    {
        public static OperatorProvider Provider { get; } = new OperatorProvider();

        private OperatorModel current;

        /// <summary>
        /// Signs the operator in, as the host does once it has checked who it is.
        /// </summary>
        public void AddCurrent(OperatorModel user)
        {
            current = user;
        }

        /// <summary>
        /// The operator the host signed in, or null when nobody is.
        /// </summary>
        public OperatorModel Current()
        {
            return current;
        }
    }
}
