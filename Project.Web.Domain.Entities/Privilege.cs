/*
 * Grants one role add, edit, delete and view rights on a menu item, optionally tied to a document.
 */
using System;

namespace Project.Web.Domain.Entities
{   
    public class Privilege : Entity
    {       
        public Int64 Id { get; set; }
        public Int64 RoleId { get; set; }
        public Int64 MenuId { get; set; }
        /// <summary>
        /// DocumentId is nullable, so a privilege can apply to a menu item without naming a
        /// document.
        /// </summary>
        public Int64? DocumentId { get; set; }
        public string DocumentName { get; set; }
        public bool IsAdd { get; set; }
        public bool IsEdit { get; set; }
        public bool IsDelete { get; set; }
        public bool IsView { get; set; }

        /// <summary>
        /// Title, TargetName, RouteUrl and Icon hold the menu item's display data next to its
        /// rights.
        /// </summary>
        public string Title { get; set; }
        public string TargetName { get; set; }
        public string RouteUrl { get; set; }
        public string Icon { get; set; }

    }
}
