/*
 * Base row type; its helper doubles single quotes for SQL literals and passes null through.
 */
using System;

namespace CysaRex.DB {
    [Serializable]
    public abstract class DbInfo {
        protected static string EscapeSql(string value) {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
