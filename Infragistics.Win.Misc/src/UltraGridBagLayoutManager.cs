#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc.Design;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;

#endregion //Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Component used to position child controls of an associated container control
	/// using a grid bag layout algorithm.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>UltraGridBagLayoutManager</b> may be used to arrange controls associated with a container like object. The positioned child 
	/// controls within the parent container control are arranged using the GridBagLayout concept by providing more control over where 
	/// the controls are positioned.
	/// </para>
	/// </remarks>
    [ToolboxBitmap(typeof(UltraGridBagLayoutManager), "Layout.UltraGridBagLayoutManager.bmp")]
	[ProvideProperty("GridBagConstraint", typeof(Control))]
	[UltraLicense("UltraGridBagLayoutManager")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[SuppressMessage("Microsoft.Naming", "CA1715")]
	public class UltraGridBagLayoutManager : ControlLayoutManagerBase, IUltraLicensedComponent
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraGridBagLayoutManager">UltraGridBagLayoutManager</see> class.
		/// </summary>
		public UltraGridBagLayoutManager() : this(null)
		{
		}

        private UltraLicense license = null;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraGridBagLayoutManager">UltraGridBagLayoutManager</see> class.
		/// </summary>
		public UltraGridBagLayoutManager( System.ComponentModel.IContainer container) : base(container)
		{
            try
            {
				// A FileNotFoundException during validation is swallowed, which leaves license
				// null rather than failing construction.
				this.license = LicenseManager.Validate(typeof(UltraGridBagLayoutManager), this as UltraGridBagLayoutManager) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException) 
            {
            }
	        
		}
		#endregion Constructors

		#region Properties

		#region Private
		private Infragistics.Win.Layout.GridBagLayoutManager GridBagLayoutManager
		{
			get
			{
				// This is non-null only because CreateLayoutManager returns a
				// GridBagLayoutManager. Every property and constraint call depends on that.
				return this.LayoutManager as Infragistics.Win.Layout.GridBagLayoutManager;
			}
		}

		#endregion Private

		#region Public
		/// <summary>
		/// Gets or sets whether the layout manager should expand it's contents to fit the container or collapse the container to fit the contents.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns or sets whether the layout manager should expands to fill the client area of the parent container control when the preferredSize 
		/// is set bigger than the <see cref="ControlLayoutManagerBase.ContainerControl"/> component dimensions. If the container is resized without 
		/// the layout manager resizing, then it will resize it's contents so they fill the client area of the container. On the other hand, if this 
		/// property is set to <b>False</b>, then the contents will not be resized to take advantage of extra space, and the layout manager will not 
		/// expand it's size and no resizing of items is performed for the owner control.
		/// </para>
		/// </remarks>
		/// <example>
		/// <para class="body">
		/// This example shows when the <see cref="ControlLayoutManagerBase.ContainerControl"/> is resized after layout manager is associated with 
		/// container control, this property is used to allow the layout manager to be expanded to fill the container client area.
		/// </para> 
        /// <code>
        ///	this.grmgr.ExpandToFitWidth =true;
        ///	this.grmgr.ExpandToFitHeight =true; 
		///     
        /// ......    
		///With sender as System.Windows.Forms.Panel
		///Sender.width=500
		///End With
		/// </code>
		/// </example>		
		[LocalizedDescription("LD_UltraGridBagLayoutManager_P_ExpandToFitWidth")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(false)]
		public bool ExpandToFitWidth 
		{
			get
			{
				return this.GridBagLayoutManager.ExpandToFitWidth;
			}
			set
			{
				// Expansion here is horizontal only. The layout is redone right away so the
				// container reflects the new setting.
				this.GridBagLayoutManager.ExpandToFitWidth = value;

				this.PerformLayout(true);

				this.NotifyPropChange(ControlLayoutManagerPropertyIds.ExpandToFitWidth);
			}
		}

		/// <summary>
		/// Gets or sets whether the layout manager should expand it's contents to fit the container or collapse the container to fit the contents.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns or sets whether the layout manager will expand to fill the client area of the parent container control when the preferredSize 
		/// is set bigger than the <see cref="ControlLayoutManagerBase.ContainerControl"/> component dimensions. If the container is resized 
		/// without the layout manager resizing, then it will resize it's contents so they fill the client area of the container. On the other 
		/// hand, if this property is set to <b>False</b>, then the contents will not be resized to take advantage of extra space, and the layout 
		/// manager will not expand it's size and no resizing of items is performed for the owner control.
		/// </para>
		/// </remarks>
		/// <example>
		/// <para class="body">
		/// This example shows when the <see cref="ControlLayoutManagerBase.ContainerControl"/> is resized after layout manager 
		/// is associated with container control the layout manager will be resized to fit the container client area.
		/// </para> 
        /// <code>
		/// 	this.grmgr.ExpandToFitWidth =true;
		/// 	this.grmgr.ExpandToFitHeight =true; 
		/// 
        ///         
        /// ......    
		///	With sender as System.Windows.Forms.Panel
		///	   Sender.width=500
		///	End With
		/// </code>
		/// </example>
		[LocalizedDescription("LD_UltraGridBagLayoutManager_P_ExpandToFitHeight")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(false)]
		public bool ExpandToFitHeight 
		{
			get
			{
				return this.GridBagLayoutManager.ExpandToFitHeight;
			}
			set
			{
				// Expansion here is vertical only. The layout is redone right away so the
				// container reflects the new setting.
				this.GridBagLayoutManager.ExpandToFitHeight = value;

				this.PerformLayout(true);

				this.NotifyPropChange(ControlLayoutManagerPropertyIds.ExpandToFitHeight);
			}
		}
		#endregion Public

		#endregion Properties

		#region Methods

		#region Private

		/// <summary>
		/// This detaches the handler from whatever GridBagConstraint the item holds now. Without
		/// it, a replaced constraint would keep raising layout passes for this manager.
		/// </summary>
		private void RemoveCachedConstraint(ControlLayoutItem layoutItem)
		{
			// Remove the event hookup
			//
			if (layoutItem != null && layoutItem.Constraint != null)
			{
				GridBagConstraint gbc = layoutItem.Constraint as GridBagConstraint;

				if (gbc != null)
					gbc.SubObjectPropChanged -= SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// The old constraint is unhooked before the new one is assigned. Reversing this order
		/// would leave the old handler attached with no way to remove it.
		/// </summary>
		private void CacheConstraint(ControlLayoutItem cli, GridBagConstraint constraint)
		{
			this.RemoveCachedConstraint(cli);

			// A null constraint is allowed here. It clears the item's constraint and no event is
			// hooked.
			cli.Constraint = constraint;

			// Hook up to the constraint instances prop change event
			// so we can be notified when data in it changes
			//
			if (constraint != null)
				constraint.SubObjectPropChanged += SubObjectPropChangeHandler;
		}
		#endregion Private

		#region Public

		#region Miscellaneous(GridBagConstraint)
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.Layout.GridBagConstraint">GridBagConstraint</see> associated with the specified control.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns the constraint instance that is associated the child positioned control contained by the <see cref="ControlLayoutManagerBase.ContainerControl"/> 
		/// for the layout instance. The constraint will be used to determine how and where the positioned control should be placed within it's parent. Refer to the 
		/// reference of the <see cref="Infragistics.Win.Layout.GridBagConstraint">GridBagConstraint</see> class for more details.
		/// </para>
		/// </remarks>
		/// <example>
		/// <para class="body">This example uses GetGridBagConstraint to get GridBagConstraint for the panel1 and chnages few properties</para>
		/// <code>
		/// UltraGridBagLayoutManager theGridBagLayoutManager;
		///	theGridBagLayoutManager.GetGridBagConstraint(panel1).Padding.Left = 20;
		///	theGridBagLayoutManager.GetGridBagConstraint(panel1).Padding.Right = 20;
		///	theGridBagLayoutManager.GetGridBagConstraint(panel1).Padding.Top = 20;
		///	theGridBagLayoutManager.GetGridBagConstraint(panel1).Padding.Bottom = 20;
		/// </code> 
		/// </example>
		[LocalizedDescription("LD_UltraGridBagLayoutManager_P_GridBagConstraint")]
		[LocalizedCategory("LC_Layout")]
		public Infragistics.Win.Layout.GridBagConstraint GetGridBagConstraint(System.Windows.Forms.Control control)
		{
			// Passing false means a lookup never creates a layout item, so a control that isn't
			// managed gives null.
			ControlLayoutItem cli = this.GetControlLayoutItem(control, false);

			if (null != cli)
				return cli.Constraint as Infragistics.Win.Layout.GridBagConstraint;

			return null;
		}

		/// <summary>
		/// Associates a <see cref="Infragistics.Win.Layout.GridBagConstraint">GridBagConstraint</see> with the specified control.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Sets the constraint instance that to be associated with the child positioned control contained by the <see cref="ControlLayoutManagerBase.ContainerControl"/> 
		/// for the layout manager. The constraint will be used to determine how and where the positioned control should be placed within it's parent. 
		/// Refer to the reference of the <see cref="Infragistics.Win.Layout.GridBagConstraint">GridBagConstraint</see> class for more details.
		/// </para>
		/// </remarks>
		/// <example>
		/// <para class="body">This example uses SetGridBagConstraint to set GridBagConstraint with some properties set</para>
		/// <code>
		/// UltraGridBagLayoutManager theGridBagLayoutManager;
		///	theGridBagLayoutManager.SetGridBagConstraint(panel1, new GridBagConstraint(5,5,15,15,5,5,GridBagAnchor.Center, GridBagFill.None));
		/// </code> 
		/// </example>
		[LocalizedCategory("LC_Layout")]
		public void SetGridBagConstraint(System.Windows.Forms.Control control, Infragistics.Win.Layout.GridBagConstraint constraint)
		{
			// Passing true creates the layout item if needed, so a constraint can be set before
			// the control joins the layout.
			ControlLayoutItem cli = this.GetControlLayoutItem(control, true);

			this.CacheConstraint(cli, constraint);

			// The inner layout only learns of the change when the item is already in its
			// collection. Otherwise the cached constraint is used when the item is added later.
			if ( this.LayoutManager.LayoutItems.Contains(cli))
				this.LayoutManager.LayoutItems.SetConstraint(cli, cli.Constraint);
		}

        /// <summary>
        /// Indicates whether the GridBagConstraint property should be persisted.
        /// </summary>
        /// <param name="control">The control whose GridBagConstraint is in question.</param>
        /// <returns>True if the GridBagConstraint should be persisted in code gen.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeGridBagConstraint(System.Windows.Forms.Control control)
		{
			Infragistics.Win.Layout.GridBagConstraint gbc = this.GetGridBagConstraint(control);
			// A control with no constraint is never serialized.
			return gbc != null && gbc.ShouldSerialize();
		}

        /// <summary>
        /// Resets the GridBagConstraint for the specified control.
        /// </summary>
        /// <param name="control">The control</param>
		public void ResetGridBagConstraint(System.Windows.Forms.Control control)
		{
			Infragistics.Win.Layout.GridBagConstraint gbc = this.GetGridBagConstraint(control);

			// Resetting changes the existing constraint in place and keeps the same instance. Its
			// change events therefore still reach this manager.
			if (gbc != null)
				gbc.Reset();
		}
		#endregion //Miscellaneous(GridBagConstraint)

		#endregion Public

		#region Protected/Internal

		#region CreateLayoutManager
		/// <summary>
		/// Creates and returns a GridBagLayoutManager.
		/// </summary>
		/// <returns>A new GridBagLayoutManager</returns>
		protected override Infragistics.Win.Layout.LayoutManagerBase CreateLayoutManager()
		{
			return new Infragistics.Win.Layout.GridBagLayoutManager();
		}
		#endregion CreateLayoutManager

		#region InitializeConstraint
		/// <summary>
		/// Initializes the constraint for the specified control layout
		/// item.
		/// </summary>
		protected override void InitializeConstraint(ControlLayoutItem cli)
		{
			// An existing GridBagConstraint, for example one set through SetGridBagConstraint, is
			// kept. A constraint of any other type is replaced with a new default.
			if (cli.Constraint is Infragistics.Win.Layout.GridBagConstraint)
				return;

			this.CacheConstraint(cli, new GridBagConstraint());
		}
		#endregion //InitializeConstraint

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property on a sub object has been changed
		/// </summary>
		/// <param name="propChangeInfo">The object describing the change</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Changes of a GridBag constraint are handled here and cause
			// the layout to be performed again.
			//
			if (propChangeInfo.Source is Infragistics.Win.Layout.GridBagConstraint)
			{
				// Constraint changes during initialization are ignored here and are not passed to
				// the base class either.
				if (!this.IsInitializing)
				{
					if (propChangeInfo.PropId is LayoutPropertyIds)
					{
						// We need to set the preferred size of all control layout that
						// reference this GridBag constraint that don't have an explicit
						// preferred size set to a Size value box around control's current size
						// after the size of the control changes (since it will be calculated by the
						// layout manager if it has to be calculated)
						LayoutPropertyIds propId = (LayoutPropertyIds)propChangeInfo.PropId;
						GridBagConstraint constraint = propChangeInfo.Source as GridBagConstraint;

						// When visibility changes, items that share this constraint and have no
						// explicit preferred size get their current size pinned. Without this, the
						// layout would recompute them from a hidden or zero-size state.
						if (propId == LayoutPropertyIds.VisibilityChanged &&
							constraint != null)
						{
							foreach( ILayoutItem item in this.LayoutManager.LayoutItems)
							{
								ControlLayoutItem cli = item as ControlLayoutItem;

								if (cli != null &&
									cli.Constraint == constraint &&
									!cli.ShouldSerializePreferredSize())
									cli.PreferredSize = cli.Control.Size;
							}
						}

						// This layout pass runs for any LayoutPropertyIds change, not only
						// visibility.
						this.PerformLayout(true, true);

						// we've processed out property so return
						return;
					}
				}
			}
			else
			{
				// call the base class so internal notifications happen
				base.OnSubObjectPropChanged(propChangeInfo);
			}
		}
		#endregion OnSubObjectPropChanged

		#region OnControlLayoutItemRemoved
		/// <summary>
		/// Called after a ControlLayoutItem has been removed and
		/// disassociated from a control.
		/// </summary>
		/// <param name="layoutItem">The layout item removed.</param>
		protected override void OnControlLayoutItemRemoved(ControlLayoutItem layoutItem)
		{
			// remove the cached constraint since we are removing the ControlLayoutItem
			//
			this.RemoveCachedConstraint(layoutItem);

			// The constraint is unhooked before the base class removes the item, while the item
			// still holds its constraint reference.
			base.OnControlLayoutItemRemoved(layoutItem);
		}
		
		#endregion //OnControlLayoutItemRemoved

		#endregion Protected/Internal

		#endregion Methods

		#region IP stuff

		#region IUltraLicensedComponent Implementation

		/// <summary>
		/// This may be null when license validation could not find its file.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		#endregion IUltraLicensedComponent Implementation

		#region About

        /// <summary>
        /// Returns an About Infragistics dialog.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignOnly(true)]
        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraPopupControlContainer_P_About")]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        [MergableProperty(false)]
        [ParenthesizePropertyName(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new object About
        {
            // This is a design-time hook only. The Editor attribute shows the About dialog, and
            // the value itself is always null.
            get { return null; }
        }

        #endregion //About		

		#endregion IP stuff
	}
}
