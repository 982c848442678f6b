/*
 * Defines a role by an Int64 Id, with its name and remarks.
 */
using System;

namespace Project.Web.Domain.Entities
{
    public class Role : Entity
    {                 
        public Int64 Id { get; set; }
        public string Name { get; set; }
        public string Remarks { get; set; }
    }
}
