/*
 * Helps Blazor forms check a single property of a model, and supplies an attribute that requires a
 * list to have a minimum number of elements.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components.Forms;

namespace App_ConsoleDx.Shared;

public static class ValidatorHelper
{
    /// <summary>
    /// The expression body is read as a member access, or as a conversion wrapped around one when a
    /// value-type property is boxed to object. Any other shape makes the cast throw, and an operand
    /// that is not a member gives an empty name.
    /// </summary>
    public static void ValidateSingleProperty<T>(EditContext editContext, T targetObject, Expression<Func<T, object>> propertyExpression)
    {
        // Extract property name from expression
        string memberName = (propertyExpression.Body as MemberExpression ??
                            ((UnaryExpression)propertyExpression.Body).Operand as MemberExpression)?.Member.Name ?? string.Empty;

        var fieldIdentifier = new FieldIdentifier(targetObject, memberName);
        var validationContext = new ValidationContext(targetObject) { MemberName = memberName };
        var results = new List<ValidationResult>();

        // Use TryValidateProperty directly with the expression
        Validator.TryValidateProperty(
            propertyExpression.Compile().Invoke(targetObject),
            validationContext,
            results
        );

        // Raises the EditContext field-changed notification for this field, so handlers subscribed
        // to it react.
        editContext.NotifyFieldChanged(fieldIdentifier);
    }

    public class EnsureMinimumElementsAttribute : ValidationAttribute
    {
        private readonly int _minElements;

        public EnsureMinimumElementsAttribute(int minElements) => _minElements = minElements;

        /// <summary>
        /// Null, or any value that is not an IList, fails. With minElements set to 2, a list of 1
        /// fails and a list of 2 passes.
        /// </summary>
        public override bool IsValid(object value)
        {
            return value is IList list && list.Count >= _minElements;
        }
    }
}
