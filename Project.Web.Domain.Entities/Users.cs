using System;

namespace Project.Web.Domain.Entities
{
    /// <summary>
    /// Plain data holder; Pwd is kept as given, and the Int64 ids default to 0.
    /// </summary>
    public class Users : Entity
    {
        public Int64 Id { get; set; }
        public Int64 ReferralId { get; set; }
        public string Name { get; set; }
        public string Pwd { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public Int64 CountryId { get; set; }
        public bool PaidStatus { get; set; }
        public Int64 BranchId { get; set; }
    }
}
