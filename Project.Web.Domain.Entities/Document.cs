/*
 * Minimal entity that pairs an Int64 Id with a document name.
 */
using System;

namespace Project.Web.Domain.Entities
{
    public class Document:Entity
    {
        public Int64 Id { get; set; }
        public string Name { get; set; }
    }

}
