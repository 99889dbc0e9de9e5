using App_ConsoleDx.Models;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using AttributeTargets = System.AttributeTargets;

namespace App_ConsoleDx.Shared
{
    [AttributeUsage(AttributeTargets.Property)]
    public class BaseSelectedItemChosenValidationAttribute : ValidationAttribute
    {
        private readonly string _validationMessage;
        public string DisplayName { get; set; } = String.Empty;

        public BaseSelectedItemChosenValidationAttribute(string validationMessage)
        {
            _validationMessage = validationMessage;
        }

        /// <summary>
        /// The model must implement IEditModel, because the cast throws otherwise. The check is
        /// skipped when the model reports that validation is not needed for this property.
        /// </summary>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // get the class we are validating the selectedItems in
            var model = (IEditModel)validationContext.ObjectInstance;
            // get the property that we are validating
            PropertyInfo propToVal = model.GetType().GetProperty(validationContext.MemberName);
            // is this property validation needed on this model
            if (!model.IsValidationNeeded(propToVal.Name))
            {
                return ValidationResult.Success;
            }
            // get the the value of the property
            object propToValValue = propToVal.GetValue(model);
            // if its a list it could need validation
            if (Utils.IsList(propToValValue))
            {
                // The list items must be BaseSelectedItem; any other element type makes the cast
                // throw. A list of value types does not match IEnumerable<object> and yields null.
                IEnumerable<object> valueAsEnumerable = propToValValue as IEnumerable<object>;
                // convert to a list of baseselecteditem so it can be predictable downstream
                List<BaseSelectedItem> baseSelectedItems = valueAsEnumerable.ToList().ConvertAll(x => (App_ConsoleDx.Models.BaseSelectedItem)x);

                // The constructor argument is a resource key, not the message itself. The
                // localized text may contain {0}, which receives DisplayName.
                var minCountValMessage = model.GetHostComponent().ResourceLocalizer[_validationMessage];

                // An empty list fails the same way as a list with nothing selected. Values that
                // are not lists always pass.
                if (baseSelectedItems.Where(x => x.IsSelected).ToList().Count == 0)
                {
                    return new ValidationResult(String.Format(minCountValMessage, DisplayName), new string[] { validationContext.MemberName });
                }
            }
            return ValidationResult.Success;
        }
    }
}
