/*
 * Holds process-wide settings as static fields and builds file paths by joining WorkDirectory and
 * a name with a backslash, for example "C:\work" and "a.log" giving "C:\work\a.log".
 */
namespace AWSTestData
{
    public class Util
    {
        public static string WorkDirectory = System.IO.Directory.GetCurrentDirectory();
        public static bool bSubscriptionExpired = false;
        public static bool bSubscriptionSuspended = false;
        public static int SubscriptionDays = 365;
        public static bool bSaveData = true;

        public static string GetFullFileName(string Name)
        {
            return WorkDirectory + @"\" + Name;
        }
    }
}
