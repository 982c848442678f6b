using System;

namespace Project.Web.Domain.Entities
{
    /// <summary>
    /// Plain data holder; Password is stored as given, with no transformation in this class.
    /// </summary>
    public class EmployeeLogin : Entity
    {
        public Int64 Id { get; set; }
        public Int64 RoleId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
