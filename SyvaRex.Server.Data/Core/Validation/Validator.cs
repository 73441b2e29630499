/*
 * Validates an object by running every ValidationAttribute found on its public properties, and
 * collects all failures into one Notification. ScanType tags each attribute with the PropertyInfo
 * it was found on, and ValidateObject calls Validate on each attribute in turn. The session
 * overload then lets entities that implement IValidated add their own checks to the same
 * Notification.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SyvaRex.Server.Data.Core.Entity;
using NHibernate;
using SyvaRex.NET.Common.Attributes.Validation;

namespace SyvaRex.Server.Data.Core.Validation
{
    public class Validator
    {
        /// <summary>
        /// Type.GetProperties returns public properties only, so attributes on non-public
        /// properties are not scanned.
        /// </summary>
        public static List<ValidationAttribute> ScanType(Type type)
        {
            List<ValidationAttribute> list = new List<ValidationAttribute>();

            foreach (PropertyInfo property in type.GetProperties())
            {
                Attribute[] attributeArray = Attribute.GetCustomAttributes(property, typeof(ValidationAttribute));

                foreach (Attribute attribute in attributeArray)
                {
                    ValidationAttribute validatorAttribute = (ValidationAttribute)attribute;
                    // Ties each attribute instance to the property it was found on before the
                    // attribute is returned.
                    validatorAttribute.Property = property;
                    list.Add(validatorAttribute);
                }
            }

            return list;
        }


        public static Notification ValidateObject(object target)
        {
            List<ValidationAttribute> list = ScanType(target.GetType());
            Notification notification = new Notification();

            foreach(ValidationAttribute declaration in list)
            {
                // Every attribute runs even after one fails, so the notification can hold several
                // problems at once.
                declaration.Validate(target, notification);
            }

            return notification;
        }

        public static Notification ValidateObject(ISession session, IGenericBaseEntity target)
        {
            // Attribute checks run first, then an entity's own Validate adds to the same
            // notification.
            Notification notification = ValidateObject((object)target);

            if (target is IValidated)
            {
                ((IValidated)target).Validate(session, notification);
            }

            return notification;
        }
    }
}
