// Stands in for OpenNETCF.ORM's EntityAttribute and KeyScheme (the OpenNETCF ORM is served by no package registry):
// marks a class whose objects SQLiteDataStore keeps as rows of a table named after the class.
using System;

namespace OpenNETCF.ORM
{
    public enum KeyScheme
    {
        Identity
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class EntityAttribute : Attribute
    {
        public EntityAttribute(KeyScheme keyScheme)
        {
            KeyScheme = keyScheme;
        }

        public KeyScheme KeyScheme { get; private set; }
    }
}
