using System;

namespace Project.Web.Domain.Entities
{
    /// <summary>
    /// Plain data holder with no validation; ParentId is non-nullable, so an unset value reads 0.
    /// </summary>
    public class Department : Entity
    {
        public Int64 Id { get; set; }
        public Int64 ParentId { get; set; }
        public string Name { get; set; }
        public string Remarks { get; set; }
        public string DomainName { get; set; }
        public string OUPath { get; set; }
    }
}
