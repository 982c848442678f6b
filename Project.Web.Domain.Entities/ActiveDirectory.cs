using System;

namespace Project.Web.Domain.Entities
{
    /// <summary>
    /// Plain data holder; common fields such as CompanyId and IsActive come from Entity.
    /// </summary>
    public class ActiveDirectory : Entity
    {
        public Int64 Id { get; set; }
        public string Name { get; set; }
        public string DomainName { get; set; }
        public string OU { get; set; }
        public string DistinguishedName { get; set; }
    }
}
