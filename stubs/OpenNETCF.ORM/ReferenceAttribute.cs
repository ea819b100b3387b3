// Stands in for OpenNETCF.ORM's ReferenceAttribute and ReferenceType (the OpenNETCF ORM is served by no package
// registry): marks an array property holding the rows of another entity whose foreign-key field holds this entity's key.
using System;

namespace OpenNETCF.ORM
{
    public enum ReferenceType
    {
        Parent,
        OneToMany
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ReferenceAttribute : Attribute
    {
        public ReferenceAttribute(Type referenceEntityType, string referenceField)
        {
            ReferenceEntityType = referenceEntityType;
            ReferenceField = referenceField;
        }

        public Type ReferenceEntityType { get; private set; }
        public string ReferenceField { get; private set; }
        public bool Autofill { get; set; }
        public bool CascadeDelete { get; set; }
        public ReferenceType ReferenceType { get; set; }
    }
}
