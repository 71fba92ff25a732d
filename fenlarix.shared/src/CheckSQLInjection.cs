/*
 * Reports whether a string contains any entry of a fixed list of SQL keywords and symbols, matched
 * as substrings anywhere and ignoring case.
 */
using System;

namespace fenlarix.shared
{
    public static class CheckSQLInjection
    {
        public static Boolean checkForSQLInjection(String userInput)
        {
            bool isSQLInjection = false;
            string[] sqlCheckList = { "--", ";--", ";", "/*", "*/", "@@", "@", 
                             "char", "nchar", "varchar", "nvarchar", 
                             "alter", "begin", "cast", "create", "cursor", "declare", "delete", "drop", "end", "exec", "execute", 
                              "fetch", "insert", "kill", "select", "sys", "sysobjects", "syscolumns", 
                                "table", "update"
                    };
            // A null userInput throws here, because Replace is called on it.
            string CheckString = userInput.Replace("'", "''");
            for (int i = 0; i <= sqlCheckList.Length - 1; i++)
            {
                // Plain substring matching flags ordinary words too: "Updated" contains "update"
                // and returns true. The loop keeps going after a hit, but the result stays true.
                if ((CheckString.IndexOf(sqlCheckList[i], StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    isSQLInjection = true;
                }
            }
            return isSQLInjection;
        }
    }
}
