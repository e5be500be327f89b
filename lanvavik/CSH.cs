/*
 * Holds process-wide static edition flags and one shared Config built from bSQL.
 */
namespace lanvavik
{
    public class CSH
    {
        public CSH() { }
        public static bool bPersonal = false;
        public static bool bHomeEdition = false;
        public static bool bBioBalance = false;
        public static bool bDratemex = false;
        public static bool bOhara = true;
        public static bool bStressSweeperHomeEdition = false;
        public static bool bStressSweeperHomeEditionV2 = false;
        public static bool bWainVersion = false;
        public static bool bOldProgamName = false;
        public static bool bRTI = false;
        public static bool bSQL = true;

        /// <summary>
        /// Static initializers run in textual order, so bSQL is already true here; placed above
        /// bSQL, this would pass false.
        /// </summary>
        public static Config MainConfig = new Config(bSQL);
    }
}
