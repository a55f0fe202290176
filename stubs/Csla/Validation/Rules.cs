// Stand-in for the Csla business-object library: validation rules (RuleArgs, RuleHandler,
// ValidationRules, BrokenRulesCollection, ValidationException), written from the calls in EltaRia.WindowsUI and EltaRia.BusinessLayer.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace Csla.Validation
{
    /// <summary>A rule: returns false when broken, and then puts its message in e.Description.</summary>
    public delegate bool RuleHandler(object target, RuleArgs e);

    [Serializable]
    public class RuleArgs
    {
        private readonly string _propertyName;
        private readonly string _friendlyName;
        private string _description = string.Empty;

        public RuleArgs(string propertyName)
            : this(propertyName, propertyName)
        {
        }

        public RuleArgs(string propertyName, string friendlyName)
        {
            _propertyName = propertyName;
            _friendlyName = string.IsNullOrEmpty(friendlyName) ? propertyName : friendlyName;
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        /// <summary>The name shown to the user in the rule's message.</summary>
        public string FriendlyName
        {
            get { return _friendlyName; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value ?? string.Empty; }
        }

        public override string ToString()
        {
            return _propertyName;
        }
    }

    [Serializable]
    public class BrokenRule
    {
        private readonly string _ruleName;
        private readonly string _description;
        private readonly string _property;

        internal BrokenRule(string ruleName, RuleArgs args)
        {
            _ruleName = ruleName;
            _description = args.Description;
            _property = args.PropertyName;
        }

        public string RuleName
        {
            get { return _ruleName; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string Property
        {
            get { return _property; }
        }
    }

    /// <summary>The rules an object breaks now, one entry per broken rule.</summary>
    [Serializable]
    public class BrokenRulesCollection : ReadOnlyCollection<BrokenRule>
    {
        internal BrokenRulesCollection()
            : base(new List<BrokenRule>())
        {
        }

        internal void Set(string ruleName, RuleArgs args, bool broken)
        {
            for (int i = Items.Count - 1; i >= 0; i--)
                if (Items[i].RuleName == ruleName)
                    Items.RemoveAt(i);
            if (broken)
                Items.Add(new BrokenRule(ruleName, args));
        }

        /// <summary>The first broken rule of the property, or null.</summary>
        internal BrokenRule GetFirstBrokenRule(string property)
        {
            foreach (BrokenRule rule in this)
                if (rule.Property == property)
                    return rule;
            return null;
        }

        /// <summary>The descriptions of the broken rules, one a line.</summary>
        public override string ToString()
        {
            var text = new StringBuilder();
            foreach (BrokenRule rule in this)
            {
                if (text.Length > 0)
                    text.Append(Environment.NewLine);
                text.Append(rule.Description);
            }
            return text.ToString();
        }
    }

    /// <summary>The rules of one business object and the ones it breaks.</summary>
    [Serializable]
    public class ValidationRules
    {
        private sealed class Rule
        {
            public RuleHandler Handler;
            public RuleArgs Args;
            public string Name;
        }

        [NonSerialized]
        private object _target;
        [NonSerialized]
        private List<Rule> _rules = new List<Rule>();
        private readonly BrokenRulesCollection _brokenRules = new BrokenRulesCollection();

        internal ValidationRules(object target)
        {
            _target = target;
        }

        /// <summary>After deserialization the owner hands itself back in and adds its rules again.</summary>
        internal void SetTarget(object target)
        {
            _target = target;
            _rules = new List<Rule>();
        }

        public void AddRule(RuleHandler handler, string propertyName)
        {
            AddRule(handler, new RuleArgs(propertyName));
        }

        public void AddRule(RuleHandler handler, string propertyName, string friendlyName)
        {
            AddRule(handler, new RuleArgs(propertyName, friendlyName));
        }

        public void AddRule(RuleHandler handler, RuleArgs args)
        {
            string name = string.Format("rule://{0}/{1}", handler.Method.Name, args.PropertyName);
            _rules.Add(new Rule { Handler = handler, Args = args, Name = name });
        }

        /// <summary>Checks every rule.</summary>
        public void CheckRules()
        {
            // This stub runs every rule in the order it was added and always runs all of them,
            // unlike Csla, which orders rules by priority and can stop after a broken rule of a
            // given priority.
            foreach (Rule rule in _rules)
                Check(rule);
        }

        /// <summary>Checks the rules of one property.</summary>
        public void CheckRules(string propertyName)
        {
            foreach (Rule rule in _rules)
                if (string.Equals(rule.Args.PropertyName, propertyName, StringComparison.Ordinal))
                    Check(rule);
        }

        private void Check(Rule rule)
        {
            rule.Args.Description = string.Empty;
            bool ok = rule.Handler(_target, rule.Args);
            _brokenRules.Set(rule.Name, rule.Args, !ok);
        }

        public bool IsValid
        {
            // Every broken rule counts against IsValid here, since this stub has no rule severity,
            // unlike Csla, where only broken rules of Error severity make the object invalid.
            get { return _brokenRules.Count == 0; }
        }

        public BrokenRulesCollection GetBrokenRules()
        {
            return _brokenRules;
        }
    }

    /// <summary>Thrown by Save when the object breaks a rule.</summary>
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {
        }

        protected ValidationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
