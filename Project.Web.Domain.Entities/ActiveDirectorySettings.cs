/*
 * Holds the settings for reaching a directory server over LDAP (server prefix, server, domain,
 * root, user principal suffix and a service account), along with a database connection string,
 * keyed by an Int64 Id.
 */
using System;

namespace Project.Web.Domain.Entities
{   
    public class ActiveDirectorySettings:Entity
    {
        public Int64 Id { get; set; }
        public string LDAPServerPrefix { get; set; }
        public string ADUser { get; set; }
        public string ADUserPassword { get; set; }
        public string ServerName { get; set; }
        public string DomainName { get; set; }
        public string LDAPRoot { get; set; }
        public string UserPrincipalSuffix { get; set; }
        public string DBConnectionString { get; set; }
    }

}
