/*
 * Lets a property grid edit a ToolBase through a wrapper object. The converter on the wrapper
 * builds the grid's property list from the wrapped tool's own descriptors. It drops any that are
 * not browsable, and four by display name. Each kept descriptor is wrapped so that reads, writes,
 * resets and serialization checks go to the stored tool instead of to the object the grid passes
 * in, which is the surrogate.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using System.Reflection;

	#region CustomizeToolSurrogate Class
	/// <summary>
	/// Surrogate class for host in a property grid editor so we can
	/// provide our own custom type converter and properties.
	/// </summary>
	[TypeConverter( typeof( CustomizeToolSurrogateConverter ) )]
	internal class CustomizeToolSurrogate
	{
		#region Constructors and Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public CustomizeToolSurrogate( ToolBase tool )
		{
			this.tool	= tool;
		}
		#endregion //Constructors and Destructor

		#region Properties
	
		#region Tool

		internal ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}
		#endregion //Tool

		#endregion //Properties

		#region Member Vars

		private ToolBase			tool		= null;
		#endregion //Member Vars
	}
	#endregion CustomizeToolSurrogate Class

	#region CustomizeToolSurrogateConverter

	/// <summary>
    /// This class supports the .Net Framework infrastructure. It is not intended to be
    /// used directly from your code.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
    public sealed class CustomizeToolSurrogateConverter : TypeConverter
	{	
		#region GetPropertiesSupported

		/// <summary>
		/// Returning true makes the grid ask GetProperties for the surrogate's property list.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}		
		#endregion // GetPropertiesSupported

		#region GetProperties

		public override PropertyDescriptorCollection GetProperties
			(
			ITypeDescriptorContext context, 
			object value, 
			Attribute[] attributes
			)
		{
			PropertyDescriptorCollection propertyCollection = null;

			// Any value that is not a surrogate gets a null collection.
			CustomizeToolSurrogate surrogate = value as CustomizeToolSurrogate;

			if (surrogate != null)
			{
				// Descriptors are read from the tool, not from the surrogate, which exposes no
				// public properties of its own.
				PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties( surrogate.Tool );
				int count = 0;

				// The first pass only counts, so the array can be sized exactly. For example, 20
				// descriptors with 3 hidden and Key and Tag present give 15. ExcludeProperty must
				// answer the same way in both passes.
				foreach (PropertyDescriptor propertyDescritor in propertyDescriptors)
				{
					if ( !this.ExcludeProperty( propertyDescritor ))
						count ++;
				}

				PropertyDescriptor[] properties = new PropertyDescriptor[(uint)count];
				
				int i = 0;
				foreach (PropertyDescriptor propertyDescriptor in propertyDescriptors)
				{
					if ( !this.ExcludeProperty( propertyDescriptor ))
					{
						// The display name becomes the wrapper's Name, so the grid shows and sorts
						// by it.
						properties[i] = new CustomizeToolSurrogatePropertyDescriptor (propertyDescriptor, propertyDescriptor.DisplayName,  surrogate.Tool);
						i ++;
					}
				}

				propertyCollection = new PropertyDescriptorCollection (properties);
			}

			return propertyCollection;
		}
		#endregion // GetProperties

		#region ExcludeProperty

		/// <summary>
		/// Matching is on DisplayName with case-sensitive string comparison, so a property whose
		/// display name differs from these four literals is kept.
		/// </summary>
		private bool ExcludeProperty( PropertyDescriptor propDescriptor )
		{
			if ( !propDescriptor.IsBrowsable )
				return true;

			switch( propDescriptor.DisplayName )
			{
				case "InstanceProps":
				case "Key":
				case "SharedProps":
				case "Tag":
					return true;				
			}

			return false;
		}
		#endregion // ExcludeProperty
	}
	#endregion CustomizeToolSurrogateConverter

	#region CustomizeToolSurrogatePropertyDescriptor

	/// <summary>
	/// Forwards metadata to the underlying descriptor so the grid uses the tool property's own
	/// category, type, converter, editors and read-only state.
	/// </summary>
	internal class CustomizeToolSurrogatePropertyDescriptor : PropertyDescriptor
	{
		
		#region Member Variables

		private PropertyDescriptor	underlyingDescriptor = null;
		private ToolBase			tool = null;

		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// No attributes are given to the base; the Attributes override supplies the underlying
		/// ones instead.
		/// </summary>
		public CustomizeToolSurrogatePropertyDescriptor (PropertyDescriptor underlyingDescriptor, string name, ToolBase tool) : base (name, null)
		{
			this.underlyingDescriptor = underlyingDescriptor;
			this.tool = tool;
		}
		#endregion // Constructor

		#region Properties
		public override string Category { get { return this.underlyingDescriptor.Category; } }
		public override Type ComponentType { get { return underlyingDescriptor.ComponentType; } }
		public override bool IsReadOnly { get { return underlyingDescriptor.IsReadOnly; } }
		public override Type PropertyType { get { return underlyingDescriptor.PropertyType; } }
		public override TypeConverter Converter { get { return underlyingDescriptor.Converter; } }
		public override AttributeCollection Attributes { get { return this.underlyingDescriptor.Attributes; } }
		#endregion // Properties

		#region Methods
		public override bool CanResetValue(object component) { return underlyingDescriptor.CanResetValue (tool); }
		/// <summary>
		/// The component argument is ignored and the stored tool is used, because the grid passes
		/// the surrogate as the component.
		/// </summary>
		public override object GetValue(object component) { return underlyingDescriptor.GetValue (tool); }
		public override void ResetValue(object component) { underlyingDescriptor.ResetValue (tool); }
		/// <summary>
		/// Writes go straight to the tool, so a change in the grid takes effect on the tool
		/// immediately.
		/// </summary>
		public override void SetValue(object component, object value) { underlyingDescriptor.SetValue (this.tool, value); }
		public override bool ShouldSerializeValue(object component) { return underlyingDescriptor.ShouldSerializeValue (tool); }
		#endregion // Methods
	}

	#endregion // CustomizeToolSurrogatePropertyDescriptor
}
