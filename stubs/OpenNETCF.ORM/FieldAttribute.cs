// Stands in for OpenNETCF.ORM's FieldAttribute (the OpenNETCF ORM is served by no package registry):
// marks a property kept as a column; IsPrimaryKey marks the key the store fills on insert.
using System;

namespace OpenNETCF.ORM
{
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }
    }
}
