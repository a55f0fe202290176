// Stand-in for the base of the suite's component managers in its core library (Infragistics.Win), as
// the toolbars part calls it: a component that owns controls it creates on a form, passes its
// Enabled and Visible on to them, and raises property change notifications.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>Ids of the properties that UltraComponentControlManagerBase and the controls hold.</summary>
	public enum UltraControlPropIds
	{
		Enabled,
		Visible,
		Font,
		BorderStyle,
		DisplayStyle,
		FontData,
		RightToLeft
	}

	/// <summary>A component that manages controls of its own on a container.</summary>
	public abstract partial class UltraComponentControlManagerBase : UltraComponentBase
	{
		private bool enabled = true;
		private bool visible = true;

		/// <summary>Whether the managed controls are enabled.</summary>
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if (value == this.enabled)
					return;
				this.enabled = value;
				this.ChangeControlsEnabledState();
				this.NotifyPropChange(UltraControlPropIds.Enabled);
			}
		}

		/// <summary>Whether the managed controls are visible.</summary>
		[DefaultValue(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (value == this.visible)
					return;
				this.visible = value;
				this.ChangeControlsVisibleState();
				this.NotifyPropChange(UltraControlPropIds.Visible);
			}
		}

		protected abstract void ChangeControlsEnabledState();
		protected abstract void ChangeControlsVisibleState();
		protected abstract void DirtyChildElements();
		protected abstract void InvalidateControls();

		protected virtual void OnMouseEnterElement(UIElementEventArgs e) { }
		protected virtual void OnMouseLeaveElement(UIElementEventArgs e) { }

		protected void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>Raises PropertyChanged for a property of this component, naming the change that triggered it.</summary>
		protected void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}

		/// <summary>Tells the designer, when there is one, that the component changed.</summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			IComponentChangeService service = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (service != null)
				service.OnComponentChanged(this, null, null, null);
		}
	}
}
