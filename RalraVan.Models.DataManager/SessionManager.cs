/*
 * Holds one session record: its identifier, client IP, user agent and date, plus a free-form where
 * clause. It also reports a fixed table name and a fixed excluded-field list.
 */
using System;

namespace RalraVan.Models.DataManager
{
   public class SessionManager
    {
        public long SessionID
        {
            get { return mSessionID; }
            set { mSessionID = value; }
        }
        public string SessionIP
        {
            get { return mSessionIP; }
            set { mSessionIP = value; }
        }
        public string SessionUserAgent
        {
            get { return mSessionUserAgent; }
            set { mSessionUserAgent = value; }
        }
        public DateTime SessionDate
        {
            get { return mSessionDate; }
            set { mSessionDate = value; }
        }
        
        public string WhereClause
        {
            get { return mWhereClause; }
            set { mWhereClause = value; }
        }
        /// <summary>
        /// This property is read-only and constant, so every instance names the same table.
        /// </summary>
        public string TableName
        {
            get { return "AdmSession"; }
        }
        public string ExcludeFields
        {
            get { return ",SessionID,"; }
        }

        private long mSessionID = 0;
        private string mSessionIP = "";
        private string mSessionUserAgent = "";
        /// <summary>
        /// The date defaults to local time when the object is created, unless a value is set later.
        /// </summary>
        private DateTime mSessionDate = DateTime.Now;
        private string mWhereClause="";


        private void Insert_VisitLog()
        {
        }
    }
}
