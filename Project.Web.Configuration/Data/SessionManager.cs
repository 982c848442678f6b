/*
 * Holds one session record: ID, client IP, user agent and date, plus a free where-clause string,
 * the fixed table name AdmSession and a comma-wrapped excluded-field list. Nothing here reads from
 * or writes to a database; every value is a plain property.
 */
using System;

namespace Project.Web.Configuration.Data
{
    public class SessionManager
    {
        private long mSessionID = 0;
        private string mSessionIP = "";
        private string mSessionUserAgent = "";
        /// <summary>
        /// Defaults to local time at the moment the object is constructed.
        /// </summary>
        private DateTime mSessionDate = System.DateTime.Now;
        private string mWhereClause = "";


        public long SessionID
        {
            get { return this.mSessionID; }
            set { this.mSessionID = value; }
        }

        public string SessionIP
        {
            get { return this.mSessionIP; }
            set { this.mSessionIP = value; }
        }

        public string SessionUserAgent
        {
            get { return this.mSessionUserAgent; }
            set { this.mSessionUserAgent = value; }
        }

        public DateTime SessionDate
        {
            get { return this.mSessionDate; }
            set { this.mSessionDate = value; }
        }

        public string WhereClause
        {
            get { return mWhereClause; }
            set { mWhereClause = value; }
        }

        public string TableName
        {
            get { return "AdmSession"; }
        }

        public string ExcludeFields
        {
            get { return ",SessionID,"; }
        }


        private void Insert_VisitLog()
        {
        }
    }
}
