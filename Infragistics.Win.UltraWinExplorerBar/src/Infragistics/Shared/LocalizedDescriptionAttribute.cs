using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// A description attribute whose text is looked up through SR by the key it is given.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded = false;

		public LocalizedDescriptionAttribute ( String description ) : base ( description )
		{
		}

		public override string Description
		{
			get
			{
				if ( false == this.loaded )
				{
					this.loaded = true;
					base.DescriptionValue = SR.GetUncustomizedString ( null, base.Description );
				}

				return base.Description;
			}
		}
	}
}
