using System;
using System.Collections.Generic;
using System.Reflection;

namespace SyvaRex.NET.Common.Attributes.Validation
{
    /// <summary>
    /// Collects the failure messages of a validation.
    /// </summary>
    [Serializable]
    public class Notification
    {
        private readonly List<string> _Messages = new List<string>();

        public IList<string> Messages
        {
            get { return _Messages; }
        }

        public bool HasMessages
        {
            get { return _Messages.Count > 0; }
        }

        public void AddMessage(string message)
        {
            _Messages.Add(message);
        }
    }

    /// <summary>
    /// A rule on a property; Property is set to the property it stands on before Validate runs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class ValidationAttribute : Attribute
    {
        private PropertyInfo _Property;

        public PropertyInfo Property
        {
            get { return _Property; }
            set { _Property = value; }
        }

        public abstract void Validate(object target, Notification notification);

        protected object GetValue(object target)
        {
            return _Property.GetValue(target, null);
        }
    }

    /// <summary>
    /// A null or empty value fails.
    /// </summary>
    public class RequiredAttribute : ValidationAttribute
    {
        public override void Validate(object target, Notification notification)
        {
            object value = GetValue(target);
            if (value == null || value.Equals(string.Empty))
                notification.AddMessage(Property.Name + " is required.");
        }
    }

    /// <summary>
    /// A string value longer than the length fails; a length of 0 and values of other types pass.
    /// </summary>
    public class FieldLengthAttribute : ValidationAttribute
    {
        private readonly int _Length;

        public FieldLengthAttribute(int length)
        {
            _Length = length;
        }

        public int Length
        {
            get { return _Length; }
        }

        public override void Validate(object target, Notification notification)
        {
            string value = GetValue(target) as string;
            if (_Length > 0 && value != null && value.Length > _Length)
                notification.AddMessage(Property.Name + " is longer than " + _Length + " characters.");
        }
    }
}
