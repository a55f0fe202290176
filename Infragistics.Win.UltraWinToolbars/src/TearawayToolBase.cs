using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Class that represents a tool that can be torn off of a toolbar.
    /// This class is used as a base class for PopupMenuTool and ControlContainerTool.
    /// </summary>
    public abstract class TearawayToolBase : PopupToolBase
    {
        /// <summary>
        /// Member variable that contains a reference to the UltraToolbar that the tool creates when torn off.
        /// </summary>
        UltraToolbar tearawayToolbar = null;

        /// <summary>
        /// Determines if the tearaway toolbar should be destroyed when it closes
        /// </summary>
        bool destroyTearawayToolbarOnClose = false;

		/// <summary>
		/// Holds AllowTearaway as read during deserialization until Initialize applies it to the
		/// shared props. Default means the stream had no value, so the shared value is left alone.
		/// </summary>
		DefaultableBoolean serializedAllowTearaway = DefaultableBoolean.Default;

        #region constructor

        /// <summary>
        /// Initializes an instance of the TearawayToolBase class with a key.
        /// </summary>
        /// <param name="key">Initializes the Key property when the tool is added to a collection.</param>
        protected TearawayToolBase(string key) : base(key) { }

        #endregion constructor

		#region serializable

		/// <summary>
		/// Initializes a <see cref="TearawayToolBase"/> from the serialized data. 
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected TearawayToolBase( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Fields are set explicitly because the deserialization constructor bypasses the
			// normal construction path of this class.
			this.tearawayToolbar = null;
			this.destroyTearawayToolbarOnClose = false;
			this.serializedAllowTearaway = DefaultableBoolean.Default;

			foreach ( SerializationEntry serializeInfo in info )
			{
				switch ( serializeInfo.Name )
				{
					// The value is written only when ShouldSerializeAllowTearaway is true, so a
					// missing entry means false or a non-root tool, and Default is kept.
					case "AllowTearaway":
						bool success;
						bool value = (bool)Utils.DeserializeProperty( 
							serializeInfo, 
							typeof( bool ), 
							false, 
							out success );
						// A failed read leaves the staged value at Default rather than forcing
						// false.
						if ( success )
						{
							this.serializedAllowTearaway = value 
								? DefaultableBoolean.True 
								: DefaultableBoolean.False;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Called by the runtime during serialization of the object.  
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// Only a root tool with AllowTearaway true writes the entry, so false is never stored
			// and loads back through the Default path.
			if ( this.ShouldSerializeAllowTearaway() )
				info.AddValue( "AllowTearaway", this.AllowTearaway );
		}

		#endregion serializable
        #region Initialize

		/// <summary>
		/// Initializes the state of this tool. 
        /// </summary>
		/// <param name="parentCollection">Collection that holds this tool.</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);

			// Applied after base.Initialize so the shared props are in place for the tool. The raw
			// field is written so no change notification or modify check fires during load.
			if ( this.serializedAllowTearaway == DefaultableBoolean.True )
				this.ExtraSharedProps.allowTearaway = true;
			else if ( this.serializedAllowTearaway == DefaultableBoolean.False )
				this.ExtraSharedProps.allowTearaway = false;

			// Cleared so that a later Initialize call cannot reapply a stale deserialized value
			// over a change made at run time.
			this.serializedAllowTearaway = DefaultableBoolean.Default;

		}

        #endregion //Initialize

		#region InitializeFrom

		/// <summary>
		/// Initializes the state of this tool from another tool instance.
		/// </summary>
		/// <param name="sourceTool">Instance from which this object's state is to be copied.</param>
		/// <param name="cloneNewInstance">True if this tool is a new clone of the source tool.</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			TearawayToolBase tearawayToolBase = sourceTool as TearawayToolBase;

			if (tearawayToolBase != null)
			{
				// Goes through the public setter, so a different value raises the change
				// notification and the modify check.
				this.AllowTearaway = tearawayToolBase.AllowTearaway;
			}
			// For a non-clone the raw field is copied as well when the source is a
			// TearawayToolBase, as with the guarded "as" above.
			if ( !cloneNewInstance && tearawayToolBase != null )
			{
				this.ExtraSharedProps.allowTearaway = tearawayToolBase.ExtraSharedProps.AllowTearaway;
			}

		}
		#endregion InitializeFrom

		#region AllowTearaway

        /// <summary>
		/// Determines whether the item can be torn away from the toolbar and displayed as a separate toolbar. By default a tool cannot be torn away.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TearawayToolBase_P_AllowTearaway")]
		public bool AllowTearaway
		{
			get 
			{
				// An MDI merge PopupMenuTool reports the value of its underlying tool. The check
				// that it is not itself prevents endless recursion. The setter still writes this
				// tool's own props.
				if (this is PopupMenuTool && this.IsMdiMergeTool && this.UnderlyingTool != null && this.UnderlyingTool != this)
					return ((TearawayToolBase)this.UnderlyingTool).AllowTearaway;

				return this.ExtraSharedProps.AllowTearaway;
			}

			set 
			{ 
				this.ExtraSharedProps.AllowTearaway = value; 
			}
		}

        /// <summary>
		/// Called during serialization to determine if the AllowTearaway property should be serialized.
        /// Only roots need to be serialized because children share the value of the root.
        /// </summary>
		/// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeAllowTearaway()
        {
            // Only a root tool that allows tearaway is serialized, because child instances share
            // the root's value.
            return this.AllowTearaway && this.IsRootTool; 
        }

		/// <summary>
		/// <b>See Also:</b> <see cref="AllowTearaway"/>
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetAllowTearaway()
		{
			this.AllowTearaway = false;
		}
		#endregion AllowTearaway

		#region AllowTearawayInternal
		internal bool IsTearawayToolbarCreated
		{
			get { return this.tearawayToolbar != null; }
		}

		internal UltraToolbar TearawayToolbar
		{
			get
			{
				// The toolbar is rebuilt lazily whenever there is none, it was disposed, or it was
				// removed from a manager. Reading this property can therefore create a toolbar and
				// raise an event.
				if (this.tearawayToolbar == null || this.tearawayToolbar.Disposed
					|| this.tearawayToolbar.ToolbarsManager == null)
				{
					if (this.ToolbarsManagerInControl == null)
						throw new System.InvalidOperationException(SR.GetString("LE_V2_Exception_37"));

                    // The key is "tearaway_" + Key + "_" + n with the lowest free n starting at 1.
                    // For a tool keyed "A" with "tearaway_A_1" taken, the result is
                    // "tearaway_A_2".
                    string newKey = "tearaway_" + this.Key + "_";
					int count = 1;
					while ( this.ToolbarsManagerInControl.Toolbars.Exists( newKey + count.ToString() ) )
						count++;

					// The toolbar is owned by the attached parent tool when there is one, so
					// instances of the same tool share ownership through their parent.
					this.tearawayToolbar = new UltraToolbar(
                        newKey + count.ToString(),
                        this.AttachedParentTool != null ? this.AttachedParentTool : this,
                        ToolbarType.Tearaway);

					// Set the initial text of the tearaway toolbar
					//
					this.tearawayToolbar.Text = this.CaptionResolved;

					// The toolbar is added to the collection before OnTearawayToolbarCreated, and
					// the event fires after that, so handlers see a registered toolbar with its
					// settings already applied.
					this.ToolbarsManagerInControl.Toolbars.Add(this.tearawayToolbar);
					this.OnTearawayToolbarCreated();
					TearawayToolbarCreatedEventArgs eventArgs = new TearawayToolbarCreatedEventArgs(this.tearawayToolbar, false);
					this.ToolbarsManagerInControl.FireEvent(ToolbarEventIds.TearawayToolbarCreated, eventArgs);

					// A handler can ask, through DestroyOnClose, that the toolbar be removed when
					// it closes. The flag is read only after the event returns.
					this.destroyTearawayToolbarOnClose = eventArgs.DestroyOnClose;
				}

				return this.tearawayToolbar;
			}
		}

		/// <summary>
		/// Resets properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.ResetAllowTearaway();
		}

        /// <summary>
        /// Forgets the toolbar without removing it from the manager. The next TearawayToolbar read
        /// then builds a new one.
        /// </summary>
        internal void ClearTearawayToolbar()
        {
            this.tearawayToolbar = null;
        }

        internal void OnTearawayToolbarClosed()
        {
            // Cleanup happens only when a handler asked for it. Otherwise the toolbar is kept and
            // reused the next time.
            if (this.destroyTearawayToolbarOnClose && this.tearawayToolbar != null)
            {
                // Contains guards against the toolbar already having been removed from the
                // collection elsewhere.
                if (this.ToolbarsManager != null && this.ToolbarsManager.Toolbars != null && this.ToolbarsManager.Toolbars.Contains(this.tearawayToolbar))
                    this.ToolbarsManager.Toolbars.Remove(this.tearawayToolbar);
                this.tearawayToolbar = null;
            }
        }

        /// <summary>
        /// Restores a toolbar reference without raising the created event or resetting
        /// destroyTearawayToolbarOnClose.
        /// </summary>
        internal void ReattachTearawayToolbar(UltraToolbar toolbar)
        {
            this.tearawayToolbar = toolbar;
        }

        /// <summary>
        /// Called when the tearaway toolbar is created.
        /// </summary>
        protected virtual void OnTearawayToolbarCreated()
        {

        }

        #endregion AllowTearawayInternal

        #region ExtraSharedProps

        /// <summary>
        /// Returns the number of shared properties maintained by this class.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int ExtraSharedPropsCount
        {
            get
            {
                // Claims one slot past the base count. The slot index used by ExtraSharedProps is
                // base.ExtraSharedPropsCount, and derived classes append after it.
                return base.ExtraSharedPropsCount + 1;
            }
        }

        private class TearawayToolBaseExtraSharedProps : Shared.SubObjectBase
		{
			private TearawayToolBase owningTool = null;

			internal bool allowTearaway = false;

			internal TearawayToolBaseExtraSharedProps( TearawayToolBase owningTool )
			{
				this.owningTool = owningTool;
			}

			internal bool AllowTearaway
			{
				get { return this.allowTearaway; }
				set 
				{ 
					// Assigning the same value does nothing, so it skips both the modify check and
					// the notification.
					if ( this.allowTearaway != value )
					{
						// The modify check runs before the field changes, so a refused change
						// leaves the value as it was.
						this.owningTool.VerifyCanBeModified();

						this.allowTearaway = value; 
						this.owningTool.CallNotifyPropChange(PropertyIds.AllowTearaway);
					}
				}
			}
		}

        /// <summary>
        /// Created on first access and stored in this class's slot of the shared props. Unlike the
        /// derived class, its owner is this tool and not the root tool.
        /// </summary>
        private TearawayToolBaseExtraSharedProps ExtraSharedProps
        {
            get
            {
                if (this.GetExtraSharedProps(base.ExtraSharedPropsCount) == null)
                {
                    TearawayToolBaseExtraSharedProps props = new TearawayToolBaseExtraSharedProps(this);
                    this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
                }

                return (TearawayToolBaseExtraSharedProps)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
            }
        }

        #endregion  // ExtraSharedProps
    }
}
