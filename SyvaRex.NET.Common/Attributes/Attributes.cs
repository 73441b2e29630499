using System;

namespace SyvaRex.NET.Common.Attributes
{
    /// <summary>
    /// Marks a member that is shown to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class VisibleAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a member that the user cannot change.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ReadOnlyObjectAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property that search filters may use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FilterableFieldAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the entity type that a DTO is read from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RootEntityTypeAttribute : Attribute
    {
        private readonly Type _Value;

        public RootEntityTypeAttribute(Type value)
        {
            _Value = value;
        }

        public Type Value
        {
            get { return _Value; }
        }
    }

    /// <summary>
    /// Names the root entity's property that a DTO property is read from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RootPropertyNameAttribute : Attribute
    {
        private readonly string _Value;

        public RootPropertyNameAttribute(string value)
        {
            _Value = value;
        }

        public string Value
        {
            get { return _Value; }
        }
    }

    /// <summary>
    /// Names the property of a related (many-to-one) entity that stands for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ManyToOnePropertyAttribute : Attribute
    {
        private readonly string _Value;

        public ManyToOnePropertyAttribute(string value)
        {
            _Value = value;
        }

        public string Value
        {
            get { return _Value; }
        }
    }

    /// <summary>
    /// Position of a property in the sort order, lowest first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SortAttribute : Attribute
    {
        private readonly int _Value;

        public SortAttribute(int value)
        {
            _Value = value;
        }

        public int Value
        {
            get { return _Value; }
        }
    }

    /// <summary>
    /// Type of an entity's primary key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PrimaryKeyTypeAttribute : Attribute
    {
        private readonly Type _Value;

        public PrimaryKeyTypeAttribute(Type value)
        {
            _Value = value;
        }

        public Type Value
        {
            get { return _Value; }
        }
    }

    /// <summary>
    /// Names the property that stands for an entity by default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultAttribute : Attribute
    {
        private readonly string _Value;

        public DefaultAttribute(string value)
        {
            _Value = value;
        }

        public string Value
        {
            get { return _Value; }
        }
    }
}
