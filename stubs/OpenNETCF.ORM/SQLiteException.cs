// Stands in for the SQLiteException that OpenNETCF.ORM's SQLite store raises (the OpenNETCF ORM is served by no
// package registry): SQLiteDataStore wraps every error of the SQLite provider in it.
using System;

namespace OpenNETCF.ORM
{
    public class SQLiteException : Exception
    {
        public SQLiteException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
