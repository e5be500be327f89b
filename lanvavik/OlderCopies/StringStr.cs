/*
 * Pairs a StringID with its string text in one small value type.
 */
using System.Windows.Forms;
using System.Resources;

namespace lanvavik
{
    public struct StringStr
    {
        public StringID ID;
        public string    str;

        public StringStr(StringID _ID, string _str)
        {
            ID = _ID;
            str = _str;
        }
    }
}
