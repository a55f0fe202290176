// Stand-in for the Csla business-object library: the common rules that EltaRia.BusinessLayer adds
// (required text, maximum length, required and minimum integers), written from those calls.
using System;
using System.Reflection;

namespace Csla.Validation
{
    /// <summary>
    /// Reads a property of the target by reflection and checks it against one of four rules,
    /// writing a description into the rule arguments and returning false when the rule is broken.
    /// This stub has only these four rules, while the library's CommonRules also offers others,
    /// such as IntegerMaxValue and RegExMatch.
    /// </summary>
    public static class CommonRules
    {
        private static object GetValue(object target, string propertyName)
        {
            PropertyInfo property = target.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return property.GetValue(target, null);
        }

        /// <summary>Broken when the property's text is empty.</summary>
        public static bool StringRequired(object target, RuleArgs e)
        {
            object value = GetValue(target, e.PropertyName);
            if (string.IsNullOrEmpty(value == null ? null : value.ToString()))
            {
                e.Description = string.Format("{0} required", e.FriendlyName);
                return false;
            }
            return true;
        }

        [Serializable]
        public class MaxLengthRuleArgs : RuleArgs
        {
            private readonly int _maxLength;

            public MaxLengthRuleArgs(string propertyName, string friendlyName, int maxLength)
                : base(propertyName, friendlyName)
            {
                _maxLength = maxLength;
            }

            public int MaxLength
            {
                get { return _maxLength; }
            }
        }

        /// <summary>Broken when the property's text is longer than MaxLength.</summary>
        public static bool StringMaxLength(object target, RuleArgs e)
        {
            int max = ((MaxLengthRuleArgs)e).MaxLength;
            object value = GetValue(target, e.PropertyName);
            if (value != null && value.ToString().Length > max)
            {
                e.Description = string.Format("{0} can not exceed {1} characters", e.FriendlyName, max);
                return false;
            }
            return true;
        }

        /// <summary>The lowest value that counts as given (an id of 0 means none chosen).</summary>
        [Serializable]
        public class IntegerRequiredRuleArgs : RuleArgs
        {
            private readonly int _minValue;

            public IntegerRequiredRuleArgs(string propertyName, string friendlyName, int minValue)
                : base(propertyName, friendlyName)
            {
                _minValue = minValue;
            }

            public int MinValue
            {
                get { return _minValue; }
            }
        }

        /// <summary>Broken when the property's value is below the lowest given value.</summary>
        public static bool IntegerRequired(object target, RuleArgs e)
        {
            int value = Convert.ToInt32(GetValue(target, e.PropertyName));
            if (value < ((IntegerRequiredRuleArgs)e).MinValue)
            {
                e.Description = string.Format("{0} required", e.FriendlyName);
                return false;
            }
            return true;
        }

        [Serializable]
        public class IntegerMinValueRuleArgs : RuleArgs
        {
            private readonly int _minValue;

            public IntegerMinValueRuleArgs(string propertyName, string friendlyName, int minValue)
                : base(propertyName, friendlyName)
            {
                _minValue = minValue;
            }

            public int MinValue
            {
                get { return _minValue; }
            }
        }

        /// <summary>Broken when the property's value is less than MinValue.</summary>
        public static bool IntegerMinValue(object target, RuleArgs e)
        {
            int min = ((IntegerMinValueRuleArgs)e).MinValue;
            int value = Convert.ToInt32(GetValue(target, e.PropertyName));
            if (value < min)
            {
                e.Description = string.Format("{0} can not be less than {1}", e.FriendlyName, min);
                return false;
            }
            return true;
        }
    }
}
