namespace LORVETRO
{
    public class User
    {
        public string UserId;
        public string OCToken;
        public int LoginMode;
        public string ManagerVersion;
        public string UserCode;
        /// <summary>
        /// Initialised here, so a freshly created User never has a null UserInfo.
        /// </summary>
        public UserInfo UserInfo = new UserInfo();
    }

    public class UserInfo
    {
        public string OCTransactionDBConString;
        public string OCMsmqpath;
    }
}
