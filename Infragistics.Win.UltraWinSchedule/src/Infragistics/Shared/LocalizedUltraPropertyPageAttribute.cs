namespace Infragistics.Shared
{
	using System;
    using Infragistics.Shared;

    /// <summary>
    /// LocalizedUltraPropertyPageAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedUltraPropertyPageAttribute"/> class.
        /// </summary>
        /// <param name="tabCaption">The tab caption.</param>
        /// <param name="ultraPropControlType">The type of the control.</param>
        public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedUltraPropertyPageAttribute"/> class.
        /// </summary>
        /// <param name="tabCaption">The tab caption.</param>
        /// <param name="ultraPropControlType">The type name of the ultra property control.</param>
        public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType) { }


        /// <summary>
        /// Gets the tab caption.
        /// </summary>
       public override string TabCaption
        {
            get
            {
                // The caption is resolved from its key on every read, and customization is never
                // applied.
                return SR.GetUncustomizedString(null, base.TabCaption);
            }
        
        }
    }
}
