/*
 * Pairs a StringID value with its text; the constructor sets both fields.
 */
using System.Xml.Serialization;

namespace lanvavik
{
    public struct StringStr
    {
        public StringID ID;
        public string str;
        public StringStr(StringID _ID, string _str)
        {
            ID = _ID;
            str=_str;
        }
    }
}
