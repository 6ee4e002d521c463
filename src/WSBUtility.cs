using System;
using System.IO;

namespace WSBUtility
{
    // where the program runs
    public class EnviObj
    {
        //the program's folder, ending in a separator
        public string ProgramPath
        {
            get;
            set;
        }
    }

    public enum LOG_LEVEL
    {
        LOG_ERROR
    }

    public class WSLog
    {
        //appends one dated line to WSLog.txt in the program's folder
        public static void WriteLog(EnviObj env, string strModule, LOG_LEVEL level, string strMessage)
        {
            File.AppendAllText(env.ProgramPath + "WSLog.txt",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + strModule + ": " + strMessage + Environment.NewLine);
        }
    }

    public class WSUtility
    {
        //true when the text holds a CJK ideograph, kana, hangul or bopomofo
        public static bool IsBelongAsia(string strText)
        {
            if (strText == null)
            {
                return false;
            }
            foreach (char c in strText)
            {
                if ((c >= 0x1100 && c <= 0x11FF)      // hangul jamo
                    || (c >= 0x3040 && c <= 0x31FF)   // kana, bopomofo, hangul compatibility jamo
                    || (c >= 0x3400 && c <= 0x4DBF)   // CJK extension A
                    || (c >= 0x4E00 && c <= 0x9FFF)   // CJK ideographs
                    || (c >= 0xAC00 && c <= 0xD7AF)   // hangul syllables
                    || (c >= 0xF900 && c <= 0xFAFF))  // CJK compatibility ideographs
                {
                    return true;
                }
            }
            return false;
        }
    }
}
