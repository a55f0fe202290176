using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel; 
using System.Windows.Forms;
using System.Security; 
using System.Security.Permissions;
using System.Reflection; 
using System.Runtime.Serialization;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a toolbar that is managed by an UltraToolbarsManager.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.UltraToolbar.ToolbarConverter))]
	public partial class UltraToolbar : KeyedSubObjectBase, ISerializable, IToolsCollectionOwner
	{
        #region Private Vars

        private AccessibleObject accessibleObject			= null;
		
		private string			accessibleName				= null;
		private string			accessibleDescription		= null;

        #region internal static readonly

		internal static readonly int	GRABHANDLE_PADDING			= 3;

		internal static readonly int	GRABHANDLE_PADDING_AFTER	= 4;
		
		internal static readonly int	MORETOOLS_BUTTON_WIDTH		= 10;
		
		internal static readonly int	GRABHANDLE_EXTENT			= 3;

		internal static readonly int	DEFAULT_TOOL_SPACING		= 0;
		
		internal static readonly int	VERTICAL_SEPARATOR_WIDTH	= 6;

		internal static readonly int	HORIZONTAL_SEPARATOR_HEIGHT = 5;

		internal static readonly int	CloseButtonExtraPadding		= 2;

        #endregion //internal static readonly

		#region System command ids

		// Window system commands executed by the close, restore and minimize tools
		private const int				SC_MINIMIZE					= 0xF020;
		private const int				SC_CLOSE					= 0xF060;
		private const int				SC_RESTORE					= 0xF120;

		#endregion //System command ids

        #region int

		// need to do nothing on the docking regarding these
		private int				dockedColumn				= -1;
		private int				dockedRow					= -1;

		// if our docking parameters are necessary snapshot values, we must store these off
		private int				dockedColumnSnapShot		= -1;
		private int				dockedRowSnapShot			= -1;
		private int				targetPositionInDockedRowSnapShot = -1;

		// If our docking parameters are necessary snapshot values for Mdi Merging, we must store these off
		private int				dockedColumnMergedSnapShot  = -1;
		private int				dockedRowMergedSnapShot		= -1;
		private int				targetPositionInDockedRowMergedSnapShot = -1;

		private int				targetPositionInDockedRow			= 0;

        #endregion //int

        #region Point

		private Point			floatingLocation			= Point.Empty;

        #endregion //Point

        #region Size

		private Size			floatingSize				= Size.Empty;

        #endregion //Size

        #region bool

		private bool			isMainMenuBar				= false;
		
		private	bool			isStockToolbar				= true;
		
		private	bool			showInToolbarList			= true;
		
		private	bool			visible						= true;

		// We should only be showing the tools that are bumped to alleviate extra space
		//
		private bool			bumpedToolsOnly				= false;

		// If there's too much info for the current size of the toolbar, the UltraToolbar renderer will
		// try and 'bump' those tools that don't fit on the toolbar to the bottom
		private bool			toolsHaveBeenBumped			= false;

		// With Office 2000 style, the sub-menus have an clip-animation effect going on.  This will allow us
		// to turn this off depending on the situation
		private bool			menuAnimationActive			= true;

		/// <summary>
		/// Determines how an EmbeddableTextBoxTool drops down when triggered.
		/// </summary>
		private bool autoDropDownMode = false;

        #endregion //bool

        #region string

		private string			text						= string.Empty;

        #endregion //string

        #region ToolsCollection

		private ToolsCollection	tools						= null;

        #endregion //ToolsCollection

        #region Toolbar

		// only used for MDI-merged toolbars
		private UltraToolbar[]	rootToolbars				= null;

		// only used for MDI-merged toolbars
		private UltraToolbar	mainRootToolbar				= null;

        #endregion //Toolbar

        #region ToolbarSettings

		private ToolbarSettings			toolbarSettings				= null;

		private ToolbarSettingsResolved toolbarSettingsResolved		= null;

        #endregion //ToolbarSettings

        #region ToolbarType

		private ToolbarType				toolbarType					= ToolbarType.Standard;
		
        #endregion //ToolbarType

        #region ToolBase

		// The owner of a torn-away popup tool
		private ToolBase				tearawayToolOwner			= null;

        #endregion //ToolBase

        #region UltraToolbar

		// The toolbar that a given mdi merge toolbar is merged with
		//
		private bool					isHiddenByMdiMerge			= false;
		private bool					isMdiMergeToolbar			= false;
		private UltraToolbar			underlyingToolbar			= null;

        #endregion //UltraToolbar

        #region DockedPosition

		private DockedPosition			dockedPosition				= DockedPosition.Top;
		private DockedPosition			positionWhenLastDocked		= DockedPosition.Floating;
		
		private int						dockedColumnWhenLastDocked	= -1;
		private	int						dockedRowWhenLastDocked		= -1;

        #endregion //DockedPosition

        #region System Tools

		private SystemActionTool	closeWindowTool							= null;
		private SystemActionTool	restoreWindowTool						= null;
		private SystemActionTool	minimizeWindowTool						= null;
        private QuickCustomizeTool  quickCustomizeTool                      = null;

        #endregion //System Tools

		// A flag for when a toolbar deserializes and has to be added to its dock area (doing it then would 
		// result in the dock area layout being off)....postpone this until it's done serializing.
		private bool					initialDockPending			= false;

		// This doesn't get persisted, but will keep track of this toolbar being inherited to save work 
		// at the expense of memory. 
		//
		private bool					inherited					= false;

        #endregion //Private Vars

        #region Constructors
		
		/// <summary>
		/// Initializes a new UltraToolbar with the specified key.
		/// </summary>
		public UltraToolbar(string key)
		{
			// assign the key
			base.Key = key;
		}

		internal UltraToolbar(string key, bool isStockToolbar)
		{
			// assign the key
			base.Key = key;
			this.isStockToolbar = isStockToolbar;
		}

		// For Tool-Tearaway Toolbars...specifically
		internal UltraToolbar( string key, ToolBase tearawayToolOwner, ToolbarType toolbarType )
		{
			// assign the key
			base.Key = key;
			this.tearawayToolOwner = tearawayToolOwner;
			dockedPosition = DockedPosition.Floating;
			visible = false;
			this.toolbarType = toolbarType;
		}

		// For Bumped Toolbars...specifically
		internal UltraToolbar(UltraToolbar mainRootToolbar, UltraToolbar[] rootToolbars)
		{
			this.mainRootToolbar = mainRootToolbar;
			this.rootToolbars = rootToolbars;
			dockedPosition = DockedPosition.Floating;
			bumpedToolsOnly = true;
			toolbarType = ToolbarType.Popup;
		}

		// For serialization...
		//
		/// <summary>
		/// Initializes a new UltraToolbar from serialized data. 
		/// </summary>
		/// <param name="info">The SerializationInfo</param>
		/// <param name="context">The StreamingContext</param>
		protected UltraToolbar(SerializationInfo info, StreamingContext context)
        {
            // All fields are reset first. Any entry missing from the stream then keeps its
            // default, and unknown names are ignored.
            dockedColumn = -1;
            dockedRow = -1;
            dockedColumnSnapShot = -1;
            dockedRowSnapShot = -1;
            targetPositionInDockedRowSnapShot = -1;
            dockedColumnMergedSnapShot = -1;
            dockedRowMergedSnapShot = -1;
            targetPositionInDockedRowMergedSnapShot = -1;
            targetPositionInDockedRow = 0;
            floatingLocation = Point.Empty;
            floatingSize = Size.Empty;
            isMainMenuBar = false;
            isStockToolbar = true;
            showInToolbarList = true;
            visible = true;
            bumpedToolsOnly = false;
            toolsHaveBeenBumped = false;
            menuAnimationActive = true;
            autoDropDownMode = false;
            text = string.Empty;
            tools = null;
            rootToolbars = null;
            mainRootToolbar = null;
            tearawayToolOwner = null;
            quickCustomizeTool = null;
            dockedPosition = DockedPosition.Top;
            positionWhenLastDocked = DockedPosition.Floating;
            dockedColumnWhenLastDocked = -1;
            dockedRowWhenLastDocked = -1;
            toolbarSettings = null;
            toolbarSettingsResolved = null;
            toolbarType = ToolbarType.Standard;
            isHiddenByMdiMerge = false;
            isMdiMergeToolbar = false;
            underlyingToolbar = null;
            closeWindowTool = null;
            restoreWindowTool = null;
            minimizeWindowTool = null;
            initialDockPending = false;
            inherited = false;

            foreach (SerializationEntry entry in info)
            {
                string itemName = entry.Name;

                switch (itemName)
                {
					
                    case "AccessibleDescription": accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), accessibleDescription); break;
					
                    case "AccessibleName": accessibleName = (string)Utils.DeserializeProperty(entry, typeof(string), accessibleName); break;
					
                    case "DockedColumn": dockedColumn = (int)Utils.DeserializeProperty(entry, typeof(int), dockedColumn); break;
					
                    case "DockedPosition": dockedPosition = (DockedPosition)Utils.DeserializeProperty(entry, typeof(DockedPosition), dockedPosition); break;
					
                    case "DockedColumnWhenLastDocked": dockedColumnWhenLastDocked = (int)Utils.DeserializeProperty(entry, typeof(int), dockedColumnWhenLastDocked); break;
					
                    case "DockedRow": dockedRow = (int)Utils.DeserializeProperty(entry, typeof(int), dockedRow); break;
					
                    case "DockedRowWhenLastDocked": dockedRowWhenLastDocked = (int)Utils.DeserializeProperty(entry, typeof(int), dockedRowWhenLastDocked); break;
					
                    case "FloatingLocation":
                        floatingLocation = (Point)Utils.DeserializeProperty(entry, typeof(Point), floatingLocation);
                        break;
                    case "FloatingSize":
                        floatingSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), floatingSize);
                        break;
                    case "IsMainMenuBar": isMainMenuBar = (bool)Utils.DeserializeProperty(entry, typeof(bool), isMainMenuBar); break;
					
                    case "IsMdiMergeToolbar": isMdiMergeToolbar = (bool)Utils.DeserializeProperty(entry, typeof(bool), isMdiMergeToolbar); break;
					
                    case "IsStockToolbar": isStockToolbar = (bool)Utils.DeserializeProperty(entry, typeof(bool), isStockToolbar); break;
					
                    case "Key": this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key); break;
					
                    case "PositionWhenLastDocked": positionWhenLastDocked = (DockedPosition)Utils.DeserializeProperty(entry, typeof(DockedPosition), positionWhenLastDocked); break;
					
                    case "Settings":
                        // A missing Settings entry leaves the settings null, so the Settings
                        // getter creates them lazily and hooks up their events. Initialize hooks
                        // events for deserialized settings.
                        toolbarSettings = (ToolbarSettings)Utils.DeserializeProperty(entry, typeof(ToolbarSettings), null);
                        break;
                    case "ShowInToolbarList": showInToolbarList = (bool)Utils.DeserializeProperty(entry, typeof(bool), showInToolbarList); break;
					
                    case "Tag": this.DeserializeTag(entry); break;
					
                    case "TargetPositionInDockedRow": targetPositionInDockedRow = (int)Utils.DeserializeProperty(entry, typeof(int), targetPositionInDockedRow); break;
					
                    case "TearawayToolOwner":
                        tearawayToolOwner = (ToolBase)Utils.DeserializeProperty(entry, typeof(ToolBase), null);
                        break;
                    case "Text": text = (string)Utils.DeserializeProperty(entry, typeof(string), text); break;
					
                    case "ToolbarType": toolbarType = (ToolbarType)Utils.DeserializeProperty(entry, typeof(ToolbarType), toolbarType); break;
					
                    case "Tools":
                        tools = (ToolsCollection)Utils.DeserializeProperty(entry, typeof(ToolsCollection), null);
                        break;
                    case "Visible": visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), visible); break;
                }
            }
        }

		#endregion // Constructors

		#region ISerializable members
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeAccessibleDescription())
				Utils.SerializeProperty(info, "AccessibleDescription", accessibleDescription);
			
			if (this.ShouldSerializeAccessibleName())
				Utils.SerializeProperty(info, "AccessibleName", accessibleName);
			
			if (this.ShouldSerializeDockedColumn())
				Utils.SerializeProperty(info, "DockedColumn", dockedColumn);
			
			if (this.ShouldSerializeDockedPosition())
				Utils.SerializeProperty(info, "DockedPosition", dockedPosition);
			
			if (this.ShouldSerializeDockedRow())
				Utils.SerializeProperty(info, "DockedRow", dockedRow);
			
			if (this.ShouldSerializeFloatingLocation())
				Utils.SerializeProperty(info, "FloatingLocation", floatingLocation);
			
			if (this.ShouldSerializeFloatingSize())
				Utils.SerializeProperty(info, "FloatingSize", floatingSize);
			
			if (this.ShouldSerializeIsMainMenuBar())
				Utils.SerializeProperty(info, "IsMainMenuBar", isMainMenuBar);
			
			// Several fields are written only when they differ from their defaults, which matches
			// the defaults set in the deserializing constructor.
			if (isMdiMergeToolbar)
				Utils.SerializeProperty(info, "IsMdiMergeToolbar", isMdiMergeToolbar);
			
			if (!isStockToolbar)
				Utils.SerializeProperty(info, "IsStockToolbar", isStockToolbar);
			
			Utils.SerializeProperty(info, "Key", this.Key);
			
			// Row and column when last docked are saved only together with a docked last position.
			// A toolbar that was last floating restores them as -1.
			if (positionWhenLastDocked != DockedPosition.Floating)
			{
				Utils.SerializeProperty(info, "PositionWhenLastDocked", positionWhenLastDocked);
				Utils.SerializeProperty(info, "DockedRowWhenLastDocked", dockedRowWhenLastDocked);
				Utils.SerializeProperty(info, "DockedColumnWhenLastDocked", dockedColumnWhenLastDocked);
			}
			
			if( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", toolbarSettings);
			
			if( this.ShouldSerializeShowInToolbarList() )
				Utils.SerializeProperty(info, "ShowInToolbarList", showInToolbarList);
			
			if( null != tearawayToolOwner )
				Utils.SerializeProperty(info, "TearawayToolOwner", tearawayToolOwner);
			
			if (this.ShouldSerializeText())
				Utils.SerializeProperty(info, "Text", text);
			
			if ( ToolbarType.Standard != toolbarType )
				Utils.SerializeProperty( info, "ToolbarType", toolbarType );
			
			if( this.ShouldSerializeTools() )
				Utils.SerializeProperty( info, "Tools", tools);
			
			if (this.ShouldSerializeVisible())
				Utils.SerializeProperty(info, "Visible", visible);

			this.SerializeTag(info);
			
			if (targetPositionInDockedRow != 0)
				Utils.SerializeProperty(info, "TargetPositionInDockedRow", targetPositionInDockedRow);
						
			// Derived classes add their own data after the base fields.
			this.GetObjectData(info, context);
		}
		#endregion


        #region OnRemovedFromCollection

        /// <summary>
        /// Called when the object is removed from the collection that owned it.
        /// </summary>
        /// <param name="collection">Collection in which the object used to reside.</param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
        {
            // An open quick customize menu is closed so it does not outlive the removed toolbar.
            if (null != this.quickCustomizeTool && this.quickCustomizeTool.IsOpen)
                this.quickCustomizeTool.CloseDropDown(false);

            base.OnRemovedFromCollection(collection);
        }

        #endregion //OnRemovedFromCollection

        #region ToString
		/// <summary>
		/// Returns a string representation of this instance of UltraToolbar.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			// include the key if there is one...
			string key = this.Key;
			if (key != null && key.Length > 0)
			{
				sb.Append("[");
				sb.Append(this.Key);
				sb.Append("] - ");
			}
			sb.Append(this.Text);
			if (this.IsMainMenuBar)
				sb.Append(" (main menu)");
			return sb.ToString();
		}
		#endregion // ToString

		#region Public Properties

		#region AccessibleDescription

        /// <summary>
        /// Returns or sets a description for accessibility aids.
        /// </summary>
        /// <value>The accessible description.</value>
        [LocalizedDescription("LD_UltraToolbar_P_AccessibleDescription")]
		[LocalizedCategory("LC_Accessibility")]
		public string AccessibleDescription
		{
			get { return this.accessibleDescription; }
			set
			{
				if ( value != this.accessibleDescription )
				{
					this.accessibleDescription = value;
					// This raises the AccessibleName notification, not one for the description.
					this.NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
		}

        /// <summary>
        /// ShouldSerialize method.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAccessibleDescription()
		{
			return null != accessibleDescription && accessibleDescription.Length > 0;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = null;
		}

		#endregion AccessibleDescription

		#region AccessibleName

        /// <summary>
        /// Returns or sets a string representation of the control's name for accessibility aids.
        /// </summary>
        /// <value>The accessible name.</value>
        [LocalizedDescription("LD_UltraToolbar_P_AccessibleName")]
		[LocalizedCategory("LC_Accessibility")]
		public string AccessibleName
		{
			get { return this.accessibleName; }
			set
			{
				if ( value != this.accessibleName )
				{
					this.accessibleName = value;
					this.NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
		}

        /// <summary>
        /// ShouldSerialize method.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAccessibleName()
		{
			return null != accessibleName && accessibleName.Length > 0;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleName()
		{
			this.AccessibleName = null;
		}

		#endregion AccessibleName

		#region AccessibilityObject

        /// <summary>
        /// Gets a specific AccessibleObject instance for the toolbar.
        /// </summary>
        /// <value>Retrieves an instance of the AccessibleObject class for this toolbar.</value>
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public AccessibleObject AccessibilityObject
		{
			get 
			{
				// When a manager exists, a new instance is returned on every call and nothing is
				// cached. Only the fallback object is stored.
				if ( null == this.accessibleObject )
				{
                    if (null != this.ToolbarsManager)
                        return this.ToolbarsManager.CreateAccessibilityInstance(this);

                    accessibleObject = new UltraToolbar.ToolbarAccessibleObject(this).AccessibleObject;
				}

				return this.accessibleObject;
			}
		}

		#endregion AccessibilityObject

		#region DockedColumn

        /// <summary>
        /// Returns or sets the column that the toolbar is located in within the Collection column.
        /// </summary>
        /// <value>A System.Int32 that represents the column number.</value>
        /// <remarks>
        /// <para class="body">This property is ignored if the toolbar is <see cref="IsMainMenuBar"/>.</para>
        /// <para class="body">Toolbars can be grouped by <see cref="DockedRow"/> and <see cref="DockedPosition"/> settings. Each such group represents a docked row.
        /// <b>DockedColumn</b> property is used to determine the column of the toolbar in the row that it is part of.</para>
        /// <table border="1" bgcolor="white">
        ///     <tr>
        ///         <td bgcolor="lightgrey" valign="top" width="20%"><b>DockedPosition</b></td>
        ///         <td bgcolor="lightgrey"  valign="top" width="60%">Row and Column Numbering Direction</td>
        ///         <td bgcolor="lightgrey"  valign="top" width="20%"><b>Example</b></td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Top.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at top</b> are numbered <b>down</b> within a column and 
        ///         are numbered <b>right</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_TopExample.gif">
        ///         </td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Left.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at left</b> are numbered <b>right</b> within a column and
        ///         are numbered <b>down</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_LeftExample.gif">
        ///         </td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Bottom.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at bottom</b> are numbered <b>up</b> within a column and 
        ///         are numbered <b>right</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_BottomExample.gif">
        ///         </td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Right.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at right</b> are numbered <b>left</b> within a column and
        ///         are numbered <b>down</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_RightExample.gif">
        ///         </td>
        ///     </tr>
        /// </table>
        /// </remarks>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbar_P_DockedColumn")]
		public int DockedColumn
		{
			get 
			{
				return this.dockedColumn;
			}
			set
			{
				if ( value != this.dockedColumn )
				{
					this.VerifyCanBeModified();

					this.dockedColumn = value;

					if( null != this.ToolbarsManager )
					{
						this.Reposition( this.DockedPosition, this.DockedRow, this.DockedColumn );
					}

					this.NotifyPropChange( PropertyIds.DockedColumn );
				}
			}
		}

        /// <summary>
        /// ShouldSerialize method.
        /// </summary>
		protected internal bool ShouldSerializeDockedColumn()
		{
			return -1 != this.dockedColumn;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedColumn()
		{
		    this.DockedColumn = -1;
		}

		#endregion DockedColumn

		#region DockedPosition

        /// <summary>
        /// Returns or sets the docked position of the toolbar.
        /// </summary>
        /// <remarks>
        /// <para class="body">This property is ignored if the toolbar is <see cref="IsMainMenuBar"/>.</para>
        /// </remarks>
        /// <value>A <see cref="Infragistics.Win.UltraWinToolbars.DockedPosition"/> that specifies where the control is currently docked.</value>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraToolbar_P_DockedPosition")]
        public DockedPosition DockedPosition
		{
			get 
			{
				return this.dockedPosition;
			}
			set
			{
				if ( value != this.dockedPosition )
				{
					this.VerifyCanBeModified();

					if ( null != this.ToolbarsManager )
						this.CloseOpenSubmenuTools( null );

                    this.SetDockedPosition(value);
				}
			}
		}

        /// <summary>
        /// ShouldSerialize method.
        /// </summary>
		protected internal bool ShouldSerializeDockedPosition()
		{
			return DockedPosition.Top != this.dockedPosition;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedPosition()
		{
		    this.DockedPosition = DockedPosition.Top;
		}

		#endregion DockedPosition

		#region DockedRow

        /// <summary>
        /// Returns or sets the row that the toolbar is located in within the Collection row.
        /// </summary>
        /// <value>A System.Int32 that represents the row number.</value>
        /// <remarks>
        /// <para class="body">This property is ignored if the toolbar is <see cref="IsMainMenuBar"/>.</para>
        /// <para class="body">Toolbars can be grouped by <see cref="DockedRow"/> and <see cref="DockedPosition"/> settings. Each such group represents a docked row.
        /// <b>DockedColumn</b> property is used to determine the column of the toolbar in the row that it is part of.</para>
        /// <table border="1" bgcolor="white">
        ///     <tr>
        ///         <td bgcolor="lightgrey" valign="top" width="20%"><b>DockedPosition</b></td>
        ///         <td bgcolor="lightgrey"  valign="top" width="60%">Row and Column Numbering Direction</td>
        ///         <td bgcolor="lightgrey"  valign="top" width="20%"><b>Example</b></td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Top.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at top</b> are numbered <b>down</b> within a column and 
        ///         are numbered <b>right</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_TopExample.gif">
        ///         </td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Left.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at left</b> are numbered <b>right</b> within a column and
        ///         are numbered <b>down</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_LeftExample.gif">
        ///         </td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Bottom.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at bottom</b> are numbered <b>up</b> within a column and 
        ///         are numbered <b>right</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_BottomExample.gif">
        ///         </td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Right.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at right</b> are numbered <b>left</b> within a column and
        ///         are numbered <b>down</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_RightExample.gif">
        ///         </td>
        ///     </tr>
        /// </table>
        /// </remarks>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbar_P_DockedRow")]
		public int DockedRow
		{
			get 
			{
				return this.dockedRow;
			}
			set
			{
				if ( value != this.dockedRow )
				{
					this.VerifyCanBeModified();

					this.dockedRow = value;

					if( null != this.ToolbarsManager )
					{
						this.Reposition( this.DockedPosition, this.DockedRow, this.DockedColumn );
					}

					this.NotifyPropChange( PropertyIds.DockedRow );
				}
			}
		}

        /// <summary>
        /// ShouldSerialize method.
        /// </summary>
		protected internal bool ShouldSerializeDockedRow()
		{
			return -1 != this.dockedRow;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedRow()
		{
		    this.DockedRow = -1;
		}

		#endregion DockedRow

		#region FloatingLocation

        /// <summary>
        /// Returns or sets the floating position of the toolbar.
        /// </summary>
        /// <value>A <see cref="System.Drawing.Point"/> that reflects the previous floating location of the toolbar.</value>
        /// <remarks>
        /// <para class="body">This property is ignored if the toolbar is <see cref="IsMainMenuBar"/> or if the toolbar is not <see cref="DockedPosition.Floating"/>.</para>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_FloatingLocation")]
		public Point FloatingLocation
		{
			get 
			{
				return this.floatingLocation;
			}
			set
			{
				if ( value != this.floatingLocation )
				{
					this.VerifyCanBeModified();

					this.floatingLocation = value;

					this.NotifyPropChange( PropertyIds.FloatingLocation );
				}
			}
		}

        /// <summary>
        /// ShouldSerialize method.
        /// </summary>
		protected internal bool ShouldSerializeFloatingLocation()
		{
			return 0 != this.floatingLocation.X || 0 != this.floatingLocation.Y;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFloatingLocation()
		{
			// The reset changes the fields directly. It does not raise a property change
			// notification.
			this.VerifyCanBeModified();

			this.floatingLocation.X = 0;
			this.floatingLocation.Y = 0;
		}

		#endregion FloatingLocation

		#region FloatingSize

        /// <summary>
        /// Returns or sets a floating size of the toolbar.
        /// </summary>
        /// <value>A <see cref="System.Drawing.Size"/> that reflects the previous floating size of the toolbar.</value>
        /// <remarks>
        /// <para class="body">This property is ignored if the toolbar is <see cref="IsMainMenuBar"/> or if the toolbar is not <see cref="DockedPosition.Floating"/>.</para>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_FloatingSize")]
		public Size FloatingSize
		{
			get 
			{
				return this.floatingSize;
			}
			set
			{
				if ( value != this.floatingSize )
				{
					this.VerifyCanBeModified();

					this.floatingSize = value;

					this.NotifyPropChange( PropertyIds.FloatingSize );
				}
			}
		}

        /// <summary>
        /// ShouldSerialize method.
        /// </summary>
		protected internal bool ShouldSerializeFloatingSize()
		{
			return 0 != this.floatingSize.Width || 0 != this.floatingSize.Height;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFloatingSize()
		{
			this.VerifyCanBeModified();

			this.floatingSize.Width = 0;
			this.floatingSize.Height = 0;
		}

		#endregion FloatingSize

		#region Height

        /// <summary>
        /// Returns the height of the toolbar.
        /// </summary>
        /// <value>A System.Int32 that represents the height of the control.</value>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Height
		{
			get 
			{
				ToolbarSettingsResolved settingsResolved = this.SettingsResolved;

                // A docked toolbar is measured against its dock area while customizing or when it
                // is the main menu bar. Otherwise the height is worked out from the tallest tool,
                // the padding and the borders.
                bool shouldWorkOffToolDockArea = this.dockedPosition != DockedPosition.Floating
                    &&
                    null != this.ToolbarsManager;

				if ( shouldWorkOffToolDockArea 
                    &&
                    ( this.ToolbarsManager.Customizing || this.IsMainMenuBar ) )
				{
					UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this );
					if ( dockArea != null )
					{
						ToolAreaInformation toolAreaInfo = UltraToolbar.ToolAreaInformation.FromToolbar( this, dockArea.ClientRectangle );
						return toolAreaInfo.ToolbarMetrics.Size.Height;
					}
				}

				int height = 0;

				if ( this.DockedPosition != DockedPosition.Floating )
				{
					UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.SettingsResolved.BorderStyleDockedResolved, Border3DSide.Top | Border3DSide.Bottom );
					height += borderWidths.Top + borderWidths.Bottom;
				}

				return height 
					+ this.MaxToolHeight 
					+ settingsResolved.PaddingTopResolved 
					+ settingsResolved.PaddingBottomResolved;
			}
		}

		#endregion Height

		#region Index

        /// <summary>
        /// Returns the index of this toolbar in the ToolbarsCollection.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> representing the index of this toolbar in the <see cref="UltraToolbarsManager.Toolbars"/> property.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [MergableProperty(false)]
        public int Index
		{
			get 
			{
				if ( null != this.ToolbarsManager )
					return this.ToolbarsManager.Toolbars.IndexOf( this );

				return -1;
			}
		}

		#endregion Index

		#region IsMainMenuBar

        /// <summary>
        /// Returns or sets whether the toolbar is to be used as the main window menu.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_IsMainMenuBar")]
        public bool IsMainMenuBar
        {
			get { return this.isMainMenuBar; }
			set
			{
				// IsMainMenuBar cannot change after initialization while the manager is MDI
				// merged.
				if ( null != this.ToolbarsManager && this.ToolbarsManager.Initialized && this.ToolbarsManager.IsMdiMerged )
					throw new InvalidOperationException(SR.GetString("LE_V2_Exception_52") );

				if ( value != this.isMainMenuBar )
				{
					this.VerifyCanBeModified();

					// A manager allows only one main menu bar.
					if ( value && null != this.ToolbarsManager && null != this.ToolbarsManager.MainMenuBar )
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_53"));

					this.isMainMenuBar = value;

					// The main menu bar is always visible, because InternalSetVisible refuses to
					// hide it.
					if ( this.IsMainMenuBar )
						this.visible = true;

					// update the ToolbarsManager on the placement of this toolbar to reflect the newly set
					// value of the IsMainMenuBar property
					//
					if ( value && null != this.ToolbarsManager )
						this.Reposition( this.DockedPosition, this.DockedRow, this.DockedColumn );

					this.NotifyPropChange( PropertyIds.IsMainMenuBar );
				}
			}
        }

        /// <summary>
        /// Returns true when IsMainMenuBar differs from its default, false.
        /// </summary>
        protected bool ShouldSerializeIsMainMenuBar()
        {
        	return this.IsMainMenuBar;
        }

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsMainMenuBar()
        {
			this.IsMainMenuBar = false;
        }

		#endregion IsMainMenuBar

		#region IsStockToolbar

        /// <summary>
        /// Returns whether the toolbar is one of the default Toolbars. 
        /// </summary>
        /// <value>A <see cref="System.Boolean"/> which indicates whether the toolbar is one of the default Toolbars.</value>
        /// <remarks>
        /// <p class="body">When the <see cref="ToolbarsManager.ResetToolbars()"/> method is called<b> ALL </b>custom toolbars will be removed 
        /// and any default (Stocked) toolbars that the user has removed will be re-added back. The default Stocked toolbars are identified by 
        /// the <b>IsStockToolbar</b> property returning <b>true</b>.</p>
        /// </remarks>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsStockToolbar
		{
			get { return this.isStockToolbar; }
		}

		#endregion IsStockToolbar

        #region Key

        /// <summary>
        /// Returns or sets the unique <see cref="KeyedSubObjectBase.Key"/> of the Toolbar.
        /// </summary>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbar_P_Key")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[MergableProperty(false)]
        public override string Key
        {
            get { return base.Key; }
            set
            {
                // A null value throws here, because base.Key is compared by calling Equals on it.
                if (!this.Key.Equals(value))
                {
					// The key can only change at design time once the toolbar belongs to a
					// manager.
					if ( null != this.ToolbarsManager && !this.ToolbarsManager.IsDesignMode )
						throw new NotSupportedException(SR.GetString("LE_V2_Exception_54") );

                    this.VerifyCanBeModified();

                    base.Key = value;

                    this.NotifyPropChange(PropertyIds.Key);
                }
            }
        }

		/// <summary>
		/// Returns whether the Key property should be serialized.
		/// </summary>
		/// <remarks>Key is serialized by the parent collection.</remarks>
		public override bool ShouldSerializeKey()
		{
			return false;
		}

		#endregion Key

		#region ParentCollection

		/// <summary>
		/// Returns the collection which contains this instance.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ToolbarsCollection ParentCollection
		{
			get { 
				return (ToolbarsCollection)this.PrimaryCollection; 
			}
		}

		#endregion ParentCollection

		#region Settings

        /// <summary>
        /// Returns the ToolbarSettings instance associated with this Toolbar.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>Settings</b> provides access to the individual settings settings of UltraToolbar. The properties in this group affect the user interface elements of
        /// UltraToolbar either directly or indirectly. These properties let you style the appearance and functionality of the UltraToolbar.</p>
        /// </remarks>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraToolbar_P_Settings")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public ToolbarSettings Settings
        {
			get 
            {
				if ( null == toolbarSettings )
				{
					toolbarSettings = new ToolbarSettings( this );

					// The handler is attached once, when the settings are created. Initialize
					// attaches it for settings that came from deserialization.
					toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler ( this.SubObjectPropChangeHandler );
				}

				return toolbarSettings;
			}
        }

		/// <summary>
		/// ShouldSerialize method.
		/// </summary>
        protected bool ShouldSerializeSettings()
		{
			return null != toolbarSettings && toolbarSettings.ShouldSerialize();
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{
			// The reset does not detach the handler from the old settings and does not raise a
			// notification.
			toolbarSettings = null;
		}

		#endregion // ToolbarSettings

		#region SettingsResolved
        /// <summary>
        /// Returns the Settings instance that has been resolved with the ToolbarsManager.Settings.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolbarSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.toolbarSettingsResolved )
					this.toolbarSettingsResolved = new ToolbarSettingsResolved( this );

				return this.toolbarSettingsResolved;
			}
		}
        #endregion //SettingsResolved

        #region ShowInToolbarList

        /// <summary>
        /// Returns or sets whether to the toolbar is visible in the ToolbarsManager's dropdown list of available toolbars.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_ShowInToolbarList")]
		public bool ShowInToolbarList
		{
			get { return this.showInToolbarList; }
			set
			{
				if ( value != this.showInToolbarList )
				{
					this.VerifyCanBeModified();

					this.showInToolbarList = value;

					this.NotifyPropChange( PropertyIds.ShowInToolbarList );
				}
			}
		}

		/// <summary>
		/// ShouldSerialize method.
		/// </summary>
        protected bool ShouldSerializeShowInToolbarList()
		{
			const bool DEFAULT = true;
			return DEFAULT != this.showInToolbarList;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowInToolbarList()
        {
			this.ShowInToolbarList = true;
        }

		#endregion ShowInToolbarList

		#region TearawayToolOwner

        /// <summary>
        /// Returns the tool which this toolbar was torn away from.
        /// </summary>
        /// <value>A <see cref="ToolBase"/> object representing the Tool which this toolbar was 'torn-away' from.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolBase TearawayToolOwner
		{
			get { return this.tearawayToolOwner; }
		}

		#endregion TearawayToolOwner

		#region Text

        /// <summary>
        /// Returns or sets a text string displayed by the toolbar (ie. Toolbar 1).
        /// </summary>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbar_P_Text")]
		[Localizable(true)]
		public string Text
		{
			get 
			{
				return this.text;
			}

			set
			{
				if ( this.text != value )
				{
					this.VerifyCanBeModified();

					// text can be set to null
					this.text = value;

					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		/// <summary>
		/// ShouldSerialize method.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeText()
		{
			return string.Empty != this.text;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
			this.Text = string.Empty;
        }

		#endregion Text

		#region ToolbarsManager

		/// <summary>
		/// Returns a reference to the ToolbarsManager that the toolbar is part of
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraToolbarsManager ToolbarsManager
		{
			get	
			{
				// The manager is found through the parent collection first, then the tearaway
				// owner, then the first root toolbar. A detached toolbar gives null.
				if ( this.ParentCollection != null )
					return this.ParentCollection.ToolbarsManager;
				else if ( this.TearawayToolOwner != null )
					return this.TearawayToolOwner.ToolbarsManager;
				else // should be an MDI-Merge toolbar
					if ( this.rootToolbars != null )
					return this.rootToolbars[ 0 ].ToolbarsManager;
				else
					return null;
			}
		}

		#endregion ToolbarsManager

		#region Tools

        /// <summary>
        /// Returns a collection containing tools added to the toolbar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraToolbar_P_Tools")]
        public ToolsCollection Tools
        {
            get
            {
                if (this.tools == null)
                {
                    this.tools = new ToolsCollection( this );

                    // Hook into the tool collection's prop change notifications so we can notify the 
                    // toolbars manager that tools have been added to it.
					//
					this.tools.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                }

                return this.tools;
            }
        }

		/// <summary>
		/// ShouldSerialize method.
		/// </summary>
        protected bool ShouldSerializeTools()
		{
			return null != this.tools && this.tools.Count > 0;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTools()
		{
			if ( null != this.tools )
				this.tools.Clear();
		}
        #endregion Tools

        #region UIElement

        /// <summary>
        /// Returns the UIElement of the object. 
        /// </summary>
        /// <remarks>
        /// <p class="body">The UIElement can be used to determine the position or precise bounds of the instance.</p>
        /// </remarks>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElement UIElement
		{
			get
			{
				// This throws when there is no manager. It relies on ToolbarsManager being set.
				return this.ToolbarsManager.GetUIElement( typeof( ToolbarUIElement ), this );
			}
		}

        #endregion //UIElement
        
        #region Visible

        /// <summary>
        /// Returns or sets whether a toolbar object is visible.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_Visible")]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.VerifyCanBeModified();
				this.InternalSetVisible(value, true);
			}
		}

		/// <summary>
		/// ShouldSerialize method.
		/// </summary>
        protected bool ShouldSerializeVisible()
		{
			const bool DEFAULT = true;
			return DEFAULT != this.visible;
		}

        /// <summary>
        /// Resets state back to the default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
			this.Visible = true;
        }

		#endregion Visible

		#region VisibleResolved
        /// <summary>
        /// Returns the visibility state of the toolbar. Unlike the <b>Visible</b> property, this 
        /// property takes into account some additional parameters, such as <see cref="IsMdiMergeToolbar"/>
        /// property and such. For example, an MDI merge toolbar may be visible, but if it's underlying 
        /// toolbar doesn't exist, then this property will return false.
		/// <seealso cref="UltraToolbar.Visible  "/>
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool VisibleResolved
		{
			get
			{
				// An inherited floating toolbar is hidden at design time.
				if ( this.Inherited && DockedPosition.Floating == this.DockedPosition && this.ToolbarsManager.IsDesignMode )
				{
					return false;
				}

				if ( this.IsHiddenByMdiMerge )
					return false;

				if ( this.IsMdiMergeToolbar && null == this.UnderlyingToolbar )
					return false;
				
				if ( null != this.tearawayToolOwner )
				{
					if ( this.tearawayToolOwner.IsMdiMergeTool 
						&& null == this.tearawayToolOwner.UnderlyingTool )
						return false;

					if ( this.tearawayToolOwner.IsControlContainer 
						&& null == this.tearawayToolOwner.Control ) 
						return false;
				}

                return this.Visible;
			}
		}
		#endregion // VisibleResolved

        #region UnderlyingToolbar
        /// <summary>
        /// When <see cref="IsMdiMergeToolbar"/> is true, this represents the actual toolbar that is being used.  
        /// If the <b>UnderlyingToolbar</b> property returns null, this means that this toolbar is inactive
        /// because its underlying toolbar is not counterpart in the target MDI child form.
        /// </summary>
		/// <value>An <see cref="UltraToolbar"/> instance.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbar UnderlyingToolbar
		{
			get
			{
				return this.underlyingToolbar;
			}
		}

		#endregion UnderlyingToolbar

		#region Width

        /// <summary>
        /// Returns the width of the toolbar.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Width
		{
			get 
			{
				// An empty toolbar still reports MinimumWidth, so it keeps a grab handle and a
				// drag area.
				if ( null == this.tools || this.tools.Count < 1 )
				{
					return this.MinimumWidth;
				}

				ToolbarSettingsResolved settingsResolved = this.SettingsResolved;

				int spacing			= settingsResolved.ToolSpacingResolved;
				int totalWidth		= 0;
				int visibleToolCount  = 0;

				for (int i = 0; i < this.tools.Count; i++)
				{
					ToolBase t = this.tools[i];

					if ( t.VisibleResolved ) 
					{
						totalWidth += t.WidthResolved;
						visibleToolCount++;

						// add in the width of the spacing between each tool
						if (visibleToolCount > 1)
						{
							if ( t.IsFirstInGroupResolved )
							{
								totalWidth += UltraToolbar.VERTICAL_SEPARATOR_WIDTH;
							}

							totalWidth += spacing;
						}
					}
				}

				totalWidth += this.GrabHandleWidth + this.SystemMenuToolSize.Width + this.QuickCustomizeToolWidth 
					+ settingsResolved.PaddingLeftResolved + settingsResolved.PaddingRightResolved;

				// If there is a grab handle, then add the padding after it.
				//
				if ( this.GrabHandleWidth > 0 )
					totalWidth += GRABHANDLE_PADDING_AFTER;

				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					totalWidth += 2;

				if ( this.DockedPosition != DockedPosition.Floating )
				{
					UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.SettingsResolved.BorderStyleDockedResolved, Border3DSide.Left | Border3DSide.Right );
					// The extra 1 matches the width that ToolbarMetrics.Size adds for docked
					// borders.
					totalWidth += 1 + borderWidths.Left + borderWidths.Right;
				}

				return totalWidth;
			}
		}

		#endregion Width
        #endregion //Public Properties

		#region Properties

		#region AutoDropDownMode
		/// <summary>
		/// Determines if dropdown for a EmbeddableTextBoxtool is automatically displayed on mouse over.
		/// </summary>
		internal bool AutoDropDownMode
		{
			get
			{
				return this.autoDropDownMode;
			}
			set
			{
				this.autoDropDownMode = value;
			}
		}
		#endregion AutoDropDownMode

		#region BumpedToolsOnly

		internal bool BumpedToolsOnly
		{
			get { return this.bumpedToolsOnly; }
		}

		#endregion BumpedToolsOnly

		#region CloseWindowTool

		internal SystemActionTool CloseWindowTool
		{
			get 
			{
				if ( false == this.IsMainMenuBar )
					return null;

				// Don't show if there are no system menu tools.
				//
				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				// The system action tools are created once and reused. The empty key is kept as
				// is.
				if ( null == this.closeWindowTool )
				{
					// Use an empty string cuz we are using pictures on the menu items
					// so there is no need for localization.
					//
					this.closeWindowTool = new SystemActionTool( "", this, SC_CLOSE, false, null );				
				}

				return this.closeWindowTool;
			}
		}

		#endregion CloseWindowTool

		#region DockArea

		internal UltraToolbarsDockArea DockArea
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( manager != null )
					return manager.GetToolbarDockArea( this );
				return null;
			}
		}

		#endregion DockArea

		#region GrabHandleWidth

		internal int GrabHandleWidth
		{
			get 
			{
				// Locked toolbars and floating toolbars never draw a grab handle.
				if ( this.ToolbarsManager.LockToolbars 
					|| this.dockedPosition == DockedPosition.Floating 
					|| GrabHandleStyle.None == this.SettingsResolved.GrabHandleStyleResolved )
					return 0;

				return UltraToolbar.GRABHANDLE_PADDING + UltraToolbar.GRABHANDLE_EXTENT;
			}
		}

		#endregion GrabHandleWidth

		#region HasCapture

		internal bool HasCapture
		{
			get 
			{
				// Returns false when no toolbar has capture.
				return object.Equals( this.ToolbarsManager.ToolbarWithCapture, this );
			}
		}

		#endregion HasCapture
	
		#region Inherited
		internal bool Inherited
		{
			get 
			{
				return this.inherited;
			}

			set 
			{
				this.inherited = value;
			}
		}
		#endregion Inherited

		#region InitialDockPending
		internal bool InitialDockPending
		{
			get 
			{
				return this.initialDockPending;
			}

			set 
			{
				this.initialDockPending = value;
			}
		}
		#endregion InitialDockPending

		#region IsAnyToolOpen

		internal bool IsAnyToolOpen
		{
			get 
			{
				if ( null != this.quickCustomizeTool && this.quickCustomizeTool.IsOpen )
					return true;

				if ( this.ShowSystemMenu 
					&& null != this.ToolbarsManager.SystemMenu 
					&& this.ToolbarsManager.SystemMenu.IsOpen )
					return true;

				foreach (ToolBase tool in this.Tools)
				{
					if( null != tool.PopupTool && tool.PopupTool.IsOpen )
						return true;
				}
					
				return false;
			}
		}

		#endregion IsAnyToolOpen

		#region IsHiddenByMdiMerge

		/// <summary>
		/// Returns or sets whether the toolbar is hidden because of MDI merging.
		/// </summary>
		protected internal virtual bool IsHiddenByMdiMerge
		{
			get
			{
				// if we are an MDI merge toolbar and item and no underlying toolbar is currently
				// set as our counterpart then we should be hidden and return true
				//
				if ( this.isMdiMergeToolbar && null == this.underlyingToolbar )
					return true;

				// if our isHiddenByMdiMerge variable is set then we are currently not being used
				// and should be hidden
				//
				if ( this.isHiddenByMdiMerge )
					return true;

				// if our tearaway tool owner is marked as HiddenByMdiMerge then we should be
				// considered hidden also
				//
				if ( null != this.tearawayToolOwner && this.tearawayToolOwner.IsHiddenByMdiMerge )
					return true;

				// While this manager has an MDI parent manager, all of its toolbars count as
				// hidden, and the parent shows the merged copies instead.
				if (this.ToolbarsManager != null && this.ToolbarsManager.MdiParentManager != null)
					return true;

				return false;
			}

			set
			{
				this.isHiddenByMdiMerge = value;
			}
		}

		#endregion IsHiddenByMdiMerge

		#region IsMdiMergeToolbar

		internal bool IsMdiMergeToolbar
		{
			get 
			{
				return this.isMdiMergeToolbar;
			}

			set
			{
				this.isMdiMergeToolbar = value;
			}
		}

		#endregion IsMdiMergeToolbar

		#region IsMenuAnimationActive

		internal bool IsMenuAnimationActive
		{
			get { return this.menuAnimationActive; }
			set { this.menuAnimationActive = value; }
		}

		#endregion IsMenuAnimationActive

		#region IsVertical

		internal bool IsVertical
		{
			get
			{
				return (	this.DockedPosition == DockedPosition.Left 
							|| this.DockedPosition == DockedPosition.Right );
			}
		}

		#endregion IsVertical

		#region MainRootToolbar

		internal UltraToolbar MainRootToolbar
		{
			get { return this.mainRootToolbar; }
		}

		#endregion MainRootToolbar

		#region MinimizeWindowTool

		internal SystemActionTool MinimizeWindowTool
		{
			get 
			{
				if ( null == this.ToolbarsManager )
					return null;

				if ( false == this.IsMainMenuBar )
					return null;

				// Don't show if there are no system menu tools.
				//
				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				// Only return minimize tool if the ActiveMdiChild has MinimizeBox or MaximizeBox set to true.
				// 
				if ( null == this.ToolbarsManager.ActiveMdiChildForm 
					|| ( ! this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox && ! this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox ) )
					return null;

				if ( null == this.minimizeWindowTool )
					this.minimizeWindowTool = new SystemActionTool( "", this, SC_MINIMIZE, false, null );

				return this.minimizeWindowTool;
			}
		}

		#endregion MinimizeWindowTool

		#region MinimumWidth

		internal int MinimumWidth
		{
			get
			{
				ToolbarSettingsResolved settings = this.SettingsResolved;
				int minWidth = 0;
				int maxPriority = 0;

				// Get the max widths from all the tools in this toolbar
				if( null != this.tools && this.tools.Count > 0 )
				{
					// Begin with the max width of all visible tools in this toolbar
					for(int i = 0; i < this.tools.Count; i++ )
					{
						ToolBase tool = this.tools[i];

						if ( tool.VisibleResolved )
						{
							// Get the width of the visible tool with the highest priority
							if ( minWidth == 0 || maxPriority < tool.SharedProps.Priority )
							{
								maxPriority = tool.SharedProps.Priority;
								minWidth = tool.WidthResolved;
							}
						}
					}
				}

				// A toolbar with no visible tools still reserves the default minimum tool width.
				if ( 0 == minWidth )
					minWidth += ToolBase.DEFAULT_MIN_TOOL_WIDTH;

				// Add room for the QuickCustomize Tool & Grab handle
				minWidth += this.QuickCustomizeToolWidth + GrabHandleWidth 
					+ settings.PaddingLeftResolved + settings.PaddingRightResolved;


				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					minWidth += 2;

				return minWidth;
			}
		}

		#endregion MinimumWidth

		#region PositionWhenLastDocked

		internal DockedPosition PositionWhenLastDocked
		{
			get { return this.positionWhenLastDocked; }
		}

		#endregion PositionWhenLastDocked

        /// <summary>
        /// Returns the final tool in the toolbar that provides a list of all of the tools in the toolbar
        /// </summary>
        /// <value>A Quick Customize tool instance.</value>
        internal QuickCustomizeTool QuickCustomizeTool
        {
            get
            {
				if ( null == this.quickCustomizeTool )
					this.quickCustomizeTool = new QuickCustomizeTool(this);

                return this.quickCustomizeTool;
            }
        }

		#region QuickCustomizeToolWidth
		internal int QuickCustomizeToolWidth
		{
			get 
			{
				if ( false == this.ShowQuickCustomizeTool || this.DockedPosition == DockedPosition.Floating )
					return 0;
				return this.QuickCustomizeTool.CalculateLogicalSizeOfToolInstance().Width;
			}
		}
		#endregion QuickCustomizeToolWidth
        
		#region QuickCustomizeToolMinHeight
		internal int QuickCustomizeToolMinHeight
		{
			get 
			{
				if ( false == this.ShowQuickCustomizeTool || this.DockedPosition == DockedPosition.Floating )
                {
					return 0;
                }
				// 22 is the same minimum height given to the quick customize button in ToolGroup.
				return 22;
			}
		}
		#endregion QuickCustomizeToolMinHeight

		#region RestoreWindowTool

		internal SystemActionTool RestoreWindowTool
		{
			get 
			{
				if ( null == this.ToolbarsManager )
					return null;

				if ( false == this.IsMainMenuBar )
					return null;

				// Don't show if there are no system menu tools.
				//
				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				// Only return restore tool if the ActiveMdiChild has MinimizeBox or MaximizeBox set to true.
				// 
				if ( null == this.ToolbarsManager.ActiveMdiChildForm 
					|| ( ! this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox && ! this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox ) )
					return null;

				if ( null == this.restoreWindowTool )
				{
					this.restoreWindowTool = new SystemActionTool( "", this, SC_RESTORE, false, null );
				}

				return this.restoreWindowTool;
			}
		}

		#endregion RestoreWindowTool

		#region RootToolbars

		// to determine if this is part of a toolbarpicker.
		internal UltraToolbar[] RootToolbars
		{
			get { return this.rootToolbars; }
		}

		#endregion RootToolbars

		#region ShowQuickCustomizeTool
		internal bool ShowQuickCustomizeTool
		{
			get
			{
				// While customizing, the quick customize button shows only in Office2003 style.
				if ( null != this.ToolbarsManager 
					&& this.ToolbarsManager.Customizing 
					&& this.ToolbarsManager.Style != ToolbarStyle.Office2003)
					return false;

				if ( this.tearawayToolOwner != null )
				{
					// A popup that hosts only a popup control container tool does not get
					// a quick customize button.
					//
					if ( 1 == this.Tools.Count && null != this.Tools[0].UnderlyingTool 
						&& this.Tools[0].UnderlyingTool is PopupControlContainerToolBase )
						return false;

					// If we are our owner's popup toolbar then we don't show the qc button.
					//
					PopupToolBase ptool = this.tearawayToolOwner as PopupToolBase;
					if ( null != ptool && ptool.PopupToolbar == this )
						return false;
				}

				// If this toolbar is MDI merge toolbar, then don't display it
				//
				if ( null != this.rootToolbars )
					return false;

				if ( !this.SettingsResolved.AllowCustomizeResolved ||
					!this.ToolbarsManager.ShowQuickCustomizeButton )
				{
					// Show the quick customize button even if AllowCustomize resolved is false 
					// as long as there are bumped tools on a docked toolbar.
					//
					if ( this.DockedPosition == DockedPosition.Floating || ! this.toolsHaveBeenBumped )
						return false;
				}

				if ( this.IsMainMenuBar )
				{
					// Show a qc button for xp and 2003 style when it is floating.
					//
					return this.ToolbarsManager.IsXpOr2003Style && this.DockedPosition == DockedPosition.Floating;
				}

				// if we made it here show the quick customize tool
				return true;
			}
		}
		#endregion ShowQuickCustomizeTool

		#region ShowSystemMenu
		internal bool ShowSystemMenu
		{
			get 
			{
				if ( null == this.ToolbarsManager 
					|| this.ToolbarsManager.Customizing 
					|| false == this.IsMainMenuBar 
					|| null == this.ToolbarsManager.ActiveMdiChildForm )
					return false;

				// Don't show if there is no system menu tool.
				//
				if ( null == this.ToolbarsManager.SystemMenu ) 
					return false;

				return true;
			}
		}
		#endregion ShowSystemMenu

		#region SystemMenuToolSize

		internal Size SystemMenuToolSize
		{
			get
			{
				if ( false == this.ShowSystemMenu )
					return Size.Empty;

				return this.ToolbarsManager.SystemMenu.CalculateLogicalSizeOfToolInstance();
			}
		}

		#endregion SystemMenuToolSize

		#region TargetPositionInDockedRow

		internal int TargetPositionInDockedRow
		{
			get { return this.targetPositionInDockedRow; }
			set { this.targetPositionInDockedRow = value; }
		}

		#endregion TargetPositionInDockedRow

		#region MaxToolHeight

		internal int MaxToolHeight
		{
			get 
			{
				int maxToolHeight = 0;

				foreach ( ToolBase tool in this.Tools )
				{
					if ( tool.VisibleResolved )
						maxToolHeight = Math.Max( maxToolHeight, tool.Height );
				}

				// An empty toolbar falls back to the default tool height, but never less than the
				// quick customize minimum.
				if ( maxToolHeight == 0 )
					return Math.Max(QuickCustomizeToolMinHeight, ToolBase.DEFAULT_TOOL_HEIGHT);

                return Math.Max(QuickCustomizeToolMinHeight, maxToolHeight);
			}
		}

		#endregion MaxToolHeight

		#region ToolsHaveBeenBumped

		internal bool ToolsHaveBeenBumped
		{
			get { return this.toolsHaveBeenBumped; }
		}

		#endregion ToolsHaveBeenBumped

		#region ToolbarType

		internal ToolbarType ToolbarType
		{
			get { return this.toolbarType; }
		}

		#endregion ToolbarType

		#endregion Properties
		
		#region Methods

		#region Reposition

        /// <summary>
        /// Reposition the toolbar to a specified docked position and row.
        /// </summary>
        /// <param name="newDockPosition">The DockedPosition in which to place the Toolbar</param>
        /// <param name="newDockedRow">The Docked row in which to place the Toolbar</param>
		public void Reposition( DockedPosition newDockPosition, int newDockedRow )
		{
			// A column of -1 lets the manager choose the column.
			this.ToolbarsManager.RepositionToolbar( this, newDockPosition, newDockedRow, -1, true );
		}

        /// <summary>
        /// Reposition the toolbar to a specified docked position, row, and column. 
        /// </summary>
        /// <param name="newDockPosition">The DockedPosition in which to place the Toolbar.</param>
        /// <param name="newDockedRow">The Docked row in which to place the Toolbar.</param>
        /// <param name="newDockedColumn">The Column position in which to place the Toolbar within the indicated row.</param>
        /// <remarks>
        /// <table border="1" bgcolor="white">
        ///     <tr>
        ///         <td bgcolor="lightgrey" valign="top" width="20%"><b>DockedPosition</b></td>
        ///         <td bgcolor="lightgrey"  valign="top" width="60%">Row and Column Numbering Direction</td>
        ///         <td bgcolor="lightgrey"  valign="top" width="20%"><b>Example</b></td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Top.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at top</b> are numbered <b>down</b> within a column and 
        ///         are numbered <b>right</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_TopExample.gif">
        ///         </td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Left.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at left</b> are numbered <b>right</b> within a column and
        ///         are numbered <b>down</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_LeftExample.gif">
        ///         </td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Bottom.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at bottom</b> are numbered <b>up</b> within a column and 
        ///         are numbered <b>right</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_BottomExample.gif">
        ///         </td>
        ///     </tr>
        ///     <tr>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_Right.gif">
        ///         </td>
        ///         <td valign="top" width="60%">
        ///         Toolbars docked <b>at right</b> are numbered <b>left</b> within a column and
        ///         are numbered <b>down</b> as you go down the rows.
        ///         </td>
        ///         <td valign="top" width="20%">
        ///         <img src="Images/Toolbar_Position_RightExample.gif">
        ///         </td>
        ///     </tr>
        /// </table>
        /// </remarks>
        public void Reposition( DockedPosition newDockPosition, int newDockedRow, int newDockedColumn )
		{
			this.ToolbarsManager.RepositionToolbar( this, newDockPosition, newDockedRow, newDockedColumn, false );
		}
		#endregion Reposition

		#region Reset

        /// <summary>
        /// Resets all properties to their default state. 
        /// </summary>
        /// <remarks>
        /// <p class="body">When invoked, the Reset method resets the user definable properties of the toolbar to their default state. The Tools collection is not cleared.</p>
        /// </remarks>
        public void Reset()
		{
			this.ResetDockedColumn();
			this.ResetDockedPosition();
			this.ResetDockedRow();
			this.ResetFloatingLocation();
			this.ResetFloatingSize();
			this.ResetIsMainMenuBar();
			this.ResetShowInToolbarList();
            base.ResetTag();
            this.ResetText();
			this.ResetVisible();

			this.ResetAccessibleDescription();
			this.ResetAccessibleName();
		}

		#endregion Reset

		#region ResetState

		/// <summary>
        /// Resets the toolbar to it's default state by clearing customizations such as changes to visibility and docking.
		/// </summary>
		public void ResetState()
		{
			if ( null != this.ToolbarsManager )
			{
				CancelableToolbarEventArgs e = new CancelableToolbarEventArgs( this );
				this.ToolbarsManager.FireEvent( ToolbarEventIds.BeforeToolbarReset, e );
				if ( e.Cancel )
					return;
			}

			// Only tool customizations are cleared. Docking and visibility are left unchanged
			// here.
			this.Tools.ResetCustomizations( );

			if ( null != this.UIElement )
				this.UIElement.Parent.DirtyChildElements( );

			if ( null != this.ToolbarsManager )
				this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterToolbarReset, new ToolbarEventArgs( this ) );
		}

		#endregion // ResetState

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on a sub object has been changed .
		/// </summary>
		/// <param name="propChange">Descibres the source of the notification and provides detailed information about the property that was modified on the subobject.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Settings and tools changes are sent on under this toolbar's own property ids.
			// Changes from any other source are dropped.
			if ( propChange.Source == this.toolbarSettings )
			{
				this.NotifyPropChange( PropertyIds.ToolbarSettings, propChange );
				return;
			}

			if ( propChange.Source == this.tools )
			{
				this.NotifyPropChange( PropertyIds.Tools, propChange );
				return;
			}
		}

		#endregion OnSubObjectPropChanged

		#region GetObjectData
		/// <summary>
		/// Gets a SerializationInfo with the data needed to serialize the current UltraToolbar.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}
		#endregion // GetObjectData

		#region Internal/Protected/Private Methods

		#region AdjustToolWidths

		/// <summary>
		/// Lays the toolbar out within extent. When there is spare room, spring tools may grow to
		/// fill the row. When there is too little, it works in stages: first it bumps any tool
		/// wider than the whole extent, then it shrinks spring tools toward their minimum widths,
		/// and last it bumps tools in priority order until the overflow is gone. A main menu bar
		/// never reaches that last stage.
		/// </summary>
		internal void AdjustToolWidths( int extent )
		{
			int delta, totalToAllocate, availableForTools, currentWidth;
			int[] toolWidths, minToolWidths;
			ArrayList expandableTools;
			int toolWidth, i;
			ToolBase t;

			try
			{
				if ( this.ToolbarsManager.Customizing )
					return;

				if ( this.Tools.Count < 1 )
					return;

				totalToAllocate	= 0;
				availableForTools = 0;
				toolWidths = new int[ this.Tools.Count ];
				minToolWidths = new int[ this.Tools.Count ];
				expandableTools = null;

				// Iterate over the tools, getting their widths
				for( i = 0; i < this.Tools.Count; i++ )
				{
					t = this.Tools[ i ];

					// Each pass starts from a clean slate. The bumped flag and the spring width
					// from the previous layout are cleared before any width is measured.
					t.BumpedFromToolbar = false;
					t.SpringWidth = 0;

					// Grab the toolwidth
					if ( t.VisibleResolved )
					{
						toolWidth = t.WidthResolved;
					}
					else
					{
						toolWidth = 0;
					}
					toolWidths[ i ] = toolWidth;

					// Separate the expandable tools if they have enough room to expand
					if ( toolWidth > 0 && t.SpringResolved )
					{
						totalToAllocate++;
						minToolWidths[ i ] = t.MinWidthResolved;
						// Only the width above MinWidthResolved can be taken back from a spring
						// tool. For example, a tool 120 wide with a minimum of 80 adds 40 to
						// availableForTools.
						delta = toolWidth - minToolWidths[ i ];

						if ( delta > 0 )
						{
							// If a tool has room to expand
							if ( expandableTools == null )
							{
								expandableTools = new ArrayList( 5 );
							}

							expandableTools.Add( t );
							availableForTools += delta;
						}
					}
				}

				// Calculate the delta between the toolwidths and the new width
				currentWidth = this.Width;

				// short circuit if width indicates that we don't need offsets
				if( currentWidth == extent )
					return;

				// A wider extent never bumps tools. Spring tools grow only when FillEntireRow is
				// set and at least one visible spring exists.
				if( currentWidth < extent )
				{
					// fill the entire row with the spring tools if requested
					//
					if ( SettingsResolved.FillEntireRowResolved && totalToAllocate > 0 )
					{
						int availableSpace = extent - currentWidth;
						// The +1 rounds the share up, so integer division leaves no pixels unused.
						// For example, 10 spare pixels over 3 springs gives min(10, 3+1) = 4 each.
						int expansionForTool = Math.Min(availableSpace, availableSpace/totalToAllocate + 1);
						for( i = 0; i < this.Tools.Count; i++ )
						{
							t = this.Tools[ i ];

							if ( t.VisibleResolved && t.SpringResolved )
							{
								t.SpringWidth = toolWidths[ i ] + Math.Min(expansionForTool,availableSpace);								
							}
						}
					}
					// A toolbar that already fits needs no bumping. The finally block still clears
					// toolsHaveBeenBumped on this path.
					return;
				}
			}
			finally
			{
				// the bumped state is determined anew on each pass
				this.toolsHaveBeenBumped = false;
			}

			// We want to know how much we have to theoretically "shave" off
			delta = currentWidth - extent;

			// Have to remove tools that would put us beyond the extent
			for( i = 0; i < this.Tools.Count; i++ )
			{
				// A tool that is wider than the whole extent can never fit on any row, so it is
				// bumped straight away.
				if( toolWidths[ i ] > extent )
				{
					t = this.Tools[ i ];

					// A spring tool whose spring width is wider than the extent takes that width
					// off the overflow instead of its normal width.
					if( t.SpringResolved && t.SpringWidth > extent )
					{
						// when a tool is wider than the toolbar itself and it also springs....
						this.toolsHaveBeenBumped = true;
						t.BumpedFromToolbar = true;
						delta -= t.SpringWidth;
					}
					else
					{
						// remove the tool
						this.toolsHaveBeenBumped = true;
						t.BumpedFromToolbar = true;
						delta -= toolWidths[ i ];
					}
				}
			}

			// If we're still beyond the allowable width, start messing
			// with the "spring" tools widths
			if( delta <= 0 )
				return;

			if( expandableTools != null )
			{
				// Sorting relies on ToolBase's own ordering. It only decides which spring tool
				// gets shrunk first.
				if ( expandableTools.Count > 1 )
					expandableTools.Sort();

				// The shrink taken from spring tools is capped both by the total room they have
				// and by the overflow that remains.
				int roomToTake = Math.Min( availableForTools, delta );
				for( i = 0; i < expandableTools.Count; i++ )
				{
					ToolBase t2 = expandableTools[ i ] as ToolBase;

					if( t2.BumpedFromToolbar == false )
					{
						// Calculate the amount we can pull off the tool
						int temp = toolWidths[ t2.Index ] - minToolWidths[ t2.Index ];
						int potential = Math.Min( roomToTake, temp );

						// Calcuate the tool's new width
						t2.SpringWidth = toolWidths[ t2.Index ] - potential;

						// decrement our helper members
						roomToTake -= potential;
						delta -= potential;

						// If we've made enough room, breakout
						if( roomToTake < 1 )
							break;
					}
				}
			}

			// If we're still beyond the allowable width, start tearing
			// tools off the toolbar
			if( delta < 1 || IsMainMenuBar )
				return;

			// First, sort the tools by their priority
			ArrayList toolsSorted = this.Tools.GetToolsInPriorityOrder();

			// visibleGroups counts the separators lost with the tools bumped so far.
			int visibleGroups	= 0;
			int spacingBetween  = this.SettingsResolved.ToolSpacingResolved;

			for( i = 0; i < toolsSorted.Count; i++ )
			{
				ToolBase t2 = toolsSorted[ i ] as ToolBase;

				if ( t2.VisibleResolved && false == t2.BumpedFromToolbar ) 
				{
					int toolExtent = toolWidths [ t2.Index ];

					// Set the tool's flag indicating that it should not be rendered anymore
					this.toolsHaveBeenBumped = true;
					t2.BumpedFromToolbar = true;

					// Adjust our count variables
					delta -= toolExtent + spacingBetween;

					// If we're beyond the treshhold for how many separators we can
					// remove from our calculations, recalculate it.
					//
					if( t2.IsFirstInGroupResolved ) 
						visibleGroups++;

					// Removing tools also removes group separators that the running delta does not
					// track. Once the separators removed could outweigh the remaining overflow,
					// delta is measured again from the actual Width.
					if( visibleGroups * VERTICAL_SEPARATOR_WIDTH > Math.Abs( delta ) )
						delta = this.Width - extent;

					// If we don't have any more iterations left, breakout
					if (delta < 1)
						return;
				}
			}
		}

		#endregion AdjustToolsWidths

		#region CancelPendingSubmenuDropDowns
		/// <summary>
		/// Cancels any dropdowns that may be pending.
		/// </summary>
		internal void CancelPendingSubmenuDropDowns()
		{
			if( null != this.quickCustomizeTool )
				this.quickCustomizeTool.CancelPendingDropDowns();

			if( this.ShowSystemMenu 
				&& null != this.ToolbarsManager.SystemMenu 
				&& this.ToolbarsManager.SystemMenu.IsMenuAgentCreated )
				this.ToolbarsManager.SystemMenu.MenuAgent.CancelPendingDropDown();

			foreach( ToolBase tool in this.Tools )
			{
                if ( null != tool.PopupTool )
				{
					PopupToolBase popupTool = tool.PopupTool;

					if ( popupTool.IsMenuAgentCreated )
						popupTool.MenuAgent.CancelPendingDropDown();
				}
			}
		}
		#endregion CancelPendingSubmenuDropDowns

		#region Clone
        internal UltraToolbar Clone()
		{
			// note that the key will be taken care of by the ToolbarsManager when duplicating a
			// toolbar within the collection
            //
			UltraToolbar toolbar = new UltraToolbar(this.Key);

            
            toolbar.dockedColumn = this.dockedColumn;
            toolbar.dockedPosition = this.dockedPosition;
            toolbar.dockedRow = this.dockedRow;
            
            toolbar.floatingLocation = this.floatingLocation;
            toolbar.floatingSize = this.floatingSize;

            toolbar.isMainMenuBar = this.isMainMenuBar;
            toolbar.isStockToolbar = this.isStockToolbar;
			
			// Setting Key through the property again runs the design mode and inheritance checks
			// against the clone, which has no manager yet.
			toolbar.Key = this.Key;
			
			toolbar.showInToolbarList = this.showInToolbarList;
			
			toolbar.text = this.text;
			
			toolbar.visible = this.visible; 

			toolbar.accessibleDescription = this.accessibleDescription;
			
			// This goes through the AccessibleName setter, unlike accessibleDescription above, so
			// a property change notification fires on the clone.
			toolbar.AccessibleName = this.accessibleName;
			
            // Move the dock column of a toolbar that is cloned for MDI merging
            //
            if (!toolbar.isMainMenuBar && this.ToolbarsManager != null && this.ToolbarsManager.MdiParentManager != null)
                toolbar.dockedColumn += 5000;
            
			return toolbar;
		}
		#endregion Clone

		#region CloseOpenSubmenuTools
		internal void CloseOpenSubmenuTools( ToolBase excludeTool )
		{
			if ( null != this.quickCustomizeTool && this.quickCustomizeTool != excludeTool &&
				this.quickCustomizeTool.IsOpen )
				this.quickCustomizeTool.MenuAgent.CloseDropDown( false );

			if ( this.ShowSystemMenu &&
				null != this.ToolbarsManager.SystemMenu && this.ToolbarsManager.SystemMenu !=  excludeTool &&
				this.ToolbarsManager.SystemMenu.IsOpen )
				this.ToolbarsManager.SystemMenu.MenuAgent.CloseDropDown( false );

			foreach( ToolBase tool in this.Tools )
			{
				// Equals is called on the tool, so a null excludeTool is allowed.
				if(!tool.Equals(excludeTool) && tool.PopupTool != null)
				{
					PopupToolBase popupTool = tool.PopupTool;

					if( popupTool.IsMenuAgentCreated )
						popupTool.MenuAgent.CloseDropDown( false );
				}
			}
		}
		#endregion CloseOpenSubmenuTools

		#region CreateToolbarMetrics

		internal ToolbarMetrics GetMetrics( Size cachedSize, Size delta )
		{
			return new ToolbarMetrics( this, cachedSize, delta );
		}

		#endregion CreateToolbarMetrics

		#region GetBumpedToolsToolbar

		/// <summary>
		/// Used by the ToolbarMetrics class to retrieve the toolbar which will be displayed 
		/// when a tool is bumped from the primary toolbar. This toolbar will render and layout
		/// similarly to the main toolbar minus the tools which have not been bumped from the 
		/// toolbar.
		/// </summary>
		/// <returns></returns>
		internal UltraToolbar GetBumpedToolsToolbar()
		{
			// With Office2000 style or when floating, the bumped tools toolbar shows only this
			// toolbar's bumped tools. Otherwise it collects every toolbar in the same dock row.
			if( ToolbarsManager.Style == ToolbarStyle.Office2000 || DockedPosition == DockedPosition.Floating )
			{
				return ToolsHaveBeenBumped 
					? new UltraToolbar( this, new UltraToolbar[] { this } )
					: null;
			}

			// If we're a popup toolbar (ie. attached to a ToolBase object) then we can't
			// get the root toolbars, so we'll just have to wait until it retreats back to
			// root level to get bumping.
			//
			if ( tearawayToolOwner != null || rootToolbars != null )
				return null;
	
            UltraToolbar[] pickerRootToolbars = null;
            UltraToolbar pickerToolbar  = null;

            try
            {
                pickerRootToolbars = this.GetToolbarPickerRootToolbars();

                if (pickerRootToolbars == null)
                    return null;
                
                pickerToolbar = new UltraToolbar(this, pickerRootToolbars);

                if (pickerToolbar != null)
                {
                    // The constructor gathers the bumped tools. An empty result is disposed so it
                    // does not linger.
                    if (pickerToolbar.Tools.Count > 0)
                    {
                        return pickerToolbar;
                    }
                    else
                        pickerToolbar.Dispose();
                }
            }
            catch (Exception)
            {
                if (null == this.ToolbarsManager)
                    throw;
            }

            return null;
		}
		#endregion GetBumpedToolsToolbar

		#region GetToolbarPickerRootToolbars

		/// <summary>
		/// Used to retrieve a the collection of toolbars to be displayed in the 
		/// bumped tools toolbar method.
		/// </summary>
		/// <returns></returns>
		internal UltraToolbar[] GetToolbarPickerRootToolbars(  )
		{
			if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 || this.DockedPosition == DockedPosition.Floating )
				return new UltraToolbar[] { this };

			if ( tearawayToolOwner != null || rootToolbars != null )
				return null;

			// If this toolbar is not in a dock area we should not just bump
			// up to the previous toolbar.
			//
			UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea(this);
			if (dockArea == null)
			{
				return null;
			}

			DockRow row = null;

            try
            {
				// DockRows may not hold this DockedRow index. The catch turns that into null.
				row = dockArea.DockRows[ DockedRow ] as DockRow;
                
                if (row == null)
                    return null;
                
                return row.Toolbars.ToArray(typeof(UltraToolbar)) as UltraToolbar[];
            }
            catch (Exception)
            {
                if (null == this.ToolbarsManager)
                    throw;
            }

            return null;
		}
		#endregion GetToolbarPickerRootToolbars

		#region GetToolsThatMatchMnemonic
		/// <summary>
		/// A hidden toolbar adds no mnemonic matches. Matches from a visible toolbar are appended
		/// to the caller's list.
		/// </summary>
		internal void GetToolsThatMatchMnemonic(char charCode, System.Collections.ArrayList toolsForThisMnemonic)
		{
			if (!Visible)
				return;

			foreach(ToolBase tool in Tools)
			{
				if(tool.IsMnemonic(charCode))
					toolsForThisMnemonic.Add(tool);
			}
		}
		#endregion GetToolsThatMatchMnemonic

		#region HookupTools
		/// <summary>
		/// Reconnects tools after deserialization. Each tool instance takes the SharedProps of the
		/// root tool with the same key in the manager. If no root tool exists, one is created from
		/// a clone. A tool that still cannot be matched is removed.
		/// </summary>
		internal void HookupTools()
		{
			if ( null == this.ToolbarsManager )
				return;

			// When first deserialized, the tearaway tool was disconnected from this toolbar.
			// We must now reconnect it.
			//
			TearawayToolBase tearawayOwner = this.tearawayToolOwner as TearawayToolBase;
			if ( null != tearawayOwner )
				tearawayOwner.ReattachTearawayToolbar( this );

			// connect the tools to the global collection of Tools and get rid of
			// any tools that can't be found or created there
			//
			ToolBase toolInstance, toolfromGlobal;

			for ( int i = 0; i < this.Tools.Count; i++ )
			{
				toolInstance = this.Tools[i];

				// see if it already exist in our global list of tools
				toolfromGlobal = this.ToolbarsManager.GetRootTool( toolInstance );

				if (toolfromGlobal != null)
				{
					toolInstance.InternalSetSharedProps(toolfromGlobal.SharedProps);
					continue;
				}

				// It doesn't exist...try to create it
				try
				{
					// create the new tool
					ToolBase newTool = toolInstance.Clone(true);

					// add the tool to our list of tools
					this.ToolbarsManager.Tools.Add(newTool);

					// There's no other way to make sure that tools with the same key get
					// a shared appearance with each other...
					toolfromGlobal = this.ToolbarsManager.Tools[toolInstance.Key];

					if (toolfromGlobal != null)
					{
						toolInstance.InternalSetSharedProps(toolfromGlobal.SharedProps);
						continue;
					}
				}
				catch(Exception)
				{
				}

				// the tool could not be hooked up, so remove it and decrement the index
				// because we just removed an item from the collection
				//
				this.Tools.RemoveAt(i);
				// Step the index back so the next tool, which has shifted into slot i, is not
				// skipped.
				i--;
			}
		}
		#endregion HookupTools

        #region Initialize
        internal void Initialize(ToolbarsCollection toolbars)
        {
            // set the private parent collection variable
            this.InternalSetParentCollection(toolbars);

            // hookup the tools collection prop change notification, and the collection
            // lets us know the parent of the instance
            //
            if (this.tools != null)
            {
                // Hook into the tool collection's prop change notifications so we can notify the 
                // toolbars manager that tools have been added to it.
				//
				this.tools.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

                // Tools created lazily by the Tools getter are already hooked up. Only a
                // deserialized collection reaches this point with its handler still missing.
                tools.Initialize(this);
            }

            // hookup the settings properties prop changed notifications and inform it
            // that this is it's parent instance
            //
            if (this.toolbarSettings != null)
            {
				toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler ( this.SubObjectPropChangeHandler );

                toolbarSettings.Initialize(this);
            }
        }
        #endregion Initialize

		#region InternalSetDockedColumn
		internal void InternalSetDockedColumn( int dockedColumn )
		{
			this.InternalSetDockedColumn( dockedColumn, true );
		}

		internal void InternalSetDockedColumn( int dockedColumn, bool clearSnapShotValues )
		{
			this.dockedColumn = dockedColumn;

			if ( clearSnapShotValues )
			{
				this.dockedColumnSnapShot = -1;
				this.targetPositionInDockedRowSnapShot = -1;
			}
		}
		#endregion InternalSetDockedColumn

		#region InternalSetDockedRow
		internal void InternalSetDockedRow( int dockedRow )
		{
			this.InternalSetDockedRow( dockedRow, true );
		}

		internal void InternalSetDockedRow( int dockedRow, bool clearSnapShotValues )
		{
			this.dockedRow = dockedRow;

			if ( clearSnapShotValues )
			{
				this.dockedRowSnapShot = -1;
				this.dockedColumnSnapShot = -1;
				this.targetPositionInDockedRowSnapShot = -1;
			}
		}
		#endregion InternalSetDockedRow

		#region InternalSetFloatingLocation
		internal void InternalSetFloatingLocation( Point location )
		{
			this.floatingLocation = location;
		}
		#endregion InternalSetFloatingLocation

		#region InternalSetFloatingSize
		internal void InternalSetFloatingSize( Size size )
		{
			this.floatingSize = size;
		}

		#endregion InternalSetFloatingSize

		#region InternalSetParentCollection

		internal void InternalSetParentCollection(ToolbarsCollection parentCollection)
		{
			base.PrimaryCollection = parentCollection;
		}

		#endregion InternalSetParentCollection

		#region InternalSetToolbarSettings
		internal void InternalSetToolbarSettings(ToolbarSettings settings)
		{
			this.toolbarSettings = settings;
		}
		#endregion InternalSetToolbarSettings

		#region InternalSetUnderlyingToolbar
		// This is an internal method to set the underlying toolbar with the UltraToolbarsManager code.
		// the toolbars manager code will take care of everything else.
		//
		internal void InternalSetUnderlyingToolbar(UltraToolbar underlyingToolbar)
		{
			// Destroy the floating window that the mdi merge toolbar is in if there is no underlying toolbar.
			//
			if ( null == underlyingToolbar && this.isMdiMergeToolbar )
			{
				this.ToolbarsManager.DestroyFloatingWindowForToolbar( this );

                // Need to remove the mdi merge toolbar from the dock area.
                //
                if (this.DockedPosition != DockedPosition.Floating)
                    this.ToolbarsManager.RemoveToolbarFromDockArea(this);
            }

			if ( this.underlyingToolbar == underlyingToolbar )
				return;

			// if we already had an underlying toolbar then we need to remove our propchange events
			// and settings from the underlying toolbar
			//
			if ( null != this.underlyingToolbar )
			{
				// remove the propchange events
				this.underlyingToolbar.SubObjectPropChanged -= new SubObjectPropChangeEventHandler ( this.ToolbarsManager.ChildToolbarPropChangeHandler );

				// remove our settings if they are the same as the underlying toolbar's
				//
				if (this.toolbarSettings == this.underlyingToolbar.toolbarSettings )
					this.toolbarSettings = null;
			}

			this.underlyingToolbar = underlyingToolbar;

			// we should have a new underlying toolbar which we will need to hook our propchange events
			// into so that we know about any updates to the underlying toolbar
			//
			if( null != this.underlyingToolbar )
			{
				this.underlyingToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler ( this.ToolbarsManager.ChildToolbarPropChangeHandler );
			}
			else if ( this.isMdiMergeToolbar )
			{
				// With no counterpart the merged toolbar stays hidden. Its cached resolved
				// settings are cleared so they are rebuilt from fresh settings.
				this.isHiddenByMdiMerge = true;

				this.toolbarSettings = null;
				this.toolbarSettingsResolved = null;

			}
		}
		#endregion InternalSetUnderlyingToolbar

		#region InternalSetVisible
		// The bypassDockUpdateForMergedToolbars parameter controls whether or not we want to add the toolbar to the
		// dock area.  We don't always want to do this for MDI Merge tools since the UnderlyingToolbar property will sometimes
		// be null.
		//
		internal void InternalSetVisible(bool newVisibleValue, bool bypassDockUpdateForMergedToolbars)
		{
			if (this.visible != newVisibleValue)
			{
				// The main menu bar cannot be hidden once the manager is initialized.
				if( ToolbarsManager != null && ToolbarsManager.Initialized && this.isMainMenuBar)
					throw new InvalidOperationException(SR.GetString("LE_V2_Exception_55") );

				// store the new value
				this.visible = newVisibleValue;

				if( ToolbarsManager != null && ToolbarsManager.Initialized )
				{
					// add/remove the toolbar from the docked area as appropriate
					if (!bypassDockUpdateForMergedToolbars || !this.IsMdiMergeToolbar && !this.IsHiddenByMdiMerge)
					{
						if (this.VisibleResolved)
							this.ToolbarsManager.AddToolbarToDockArea( this );
						else
							this.ToolbarsManager.RemoveToolbarFromDockArea( this );
					}

					// No Opened or Closed event is raised for toolbars hidden by MDI merging.
					if (!IsHiddenByMdiMerge)
					{
						ToolbarModifiedEventArgs e = null;
						// notify anyone who is interested
						if (this.visible)
						{
							e = new ToolbarModifiedEventArgs(this, ToolbarChangeType.Opened);
						}
						else
						{
							e = new ToolbarModifiedEventArgs(this, ToolbarChangeType.Closed);
						}
						this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, e);
					}
				}

				// notify the prop change listeners
				this.NotifyPropChange( PropertyIds.Visible );
			}
		}
		#endregion InternalSetVisible

		#region OnBeforeMdiMerge
		/// <summary>
		/// Restores the row, column and position saved by OnBeforeMdiMergeDisconnect. A value of -1
		/// means nothing was saved.
		/// </summary>
		internal void OnBeforeMdiMerge()
		{
			// if we have a valid snap shot value then reset back to it
			//
			if ( -1 != this.dockedRowMergedSnapShot )
				this.dockedRow = this.dockedRowMergedSnapShot;

			if ( -1 != this.dockedColumnMergedSnapShot )
				this.dockedColumn = this.dockedColumnMergedSnapShot;

			if (-1 != this.targetPositionInDockedRowMergedSnapShot )
				this.targetPositionInDockedRow = this.targetPositionInDockedRowMergedSnapShot;
		}
		#endregion OnBeforeMdiMerge

		#region OnBeforeMdiMergeDisconnect
		/// <summary>
		/// Records the layout before a merge disconnects, so OnBeforeMdiMerge can restore it. These
		/// values are not cleared after use.
		/// </summary>
		internal void OnBeforeMdiMergeDisconnect()
		{
			dockedColumnMergedSnapShot = this.dockedColumn;
			dockedRowMergedSnapShot = this.dockedRow;
			targetPositionInDockedRowMergedSnapShot = this.targetPositionInDockedRow;
		}
		#endregion OnBeforeMdiMergeDisconnect

		#region OnCustomizeModeBegin
		/// <summary>
		/// Records the layout when customizing begins. OnCustomizeModeEnd restores it and then
		/// clears the snapshot. InternalSetDockedRow and InternalSetDockedColumn clear it unless
		/// told otherwise, so a move made through them during customizing is kept.
		/// </summary>
		internal void OnCustomizeModeBegin()
		{
			this.dockedColumnSnapShot = this.dockedColumn;
			this.dockedRowSnapShot = this.dockedRow;
			this.targetPositionInDockedRowSnapShot = this.targetPositionInDockedRow;
		}
		#endregion OnCustomizeModeBegin

		#region OnCustomizeModeEnd
		internal void OnCustomizeModeEnd()
		{
			// if we have a valid snap shot value then reset back to it
			//
			if ( -1 != this.dockedRowSnapShot )
				this.dockedRow = this.dockedRowSnapShot;

			if ( -1 != this.dockedColumnSnapShot )
				this.dockedColumn = this.dockedColumnSnapShot;

			if (-1 != this.targetPositionInDockedRowSnapShot )
				this.targetPositionInDockedRow = this.targetPositionInDockedRowSnapShot;

			this.dockedRowSnapShot = -1;
			this.dockedColumnSnapShot = -1;
			this.targetPositionInDockedRowSnapShot = -1;
		}
		#endregion OnCustomizeModeEnd

		#region ProcessNavigationKey
		internal bool ProcessNavigationKey(ToolBase toolWithFocus, Keys keyCode)
		{
			// it is possible that toolWithFocus is a container tool's underlying tool

			if ( null != toolWithFocus && toolWithFocus == tearawayToolOwner )
				toolWithFocus = null;

			// If the tool doesn't belong to this toolbar, then don't try to process
			// navigation keys.
			//
			if ( null != toolWithFocus && toolWithFocus.Owner != this && toolWithFocus.Owner != this.tearawayToolOwner )
				return false;

            Keys keyCodeTemp = keyCode;

            // Tab becomes Right and Shift+Tab becomes Left. keyCodeTemp keeps the original key so
            // Tab can enter edit mode on the tool it arrives at.
            if( keyCode == Keys.Tab )
            {
                if((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    keyCode = Keys.Left;
                else
                    keyCode = Keys.Right;

                // when tabbing, we should commit any valid edits before moving
                // the focus
                if (null != toolWithFocus && null != toolWithFocus.Editor && toolWithFocus.Editor.IsInEditMode &&
                    !toolWithFocus.Editor.ExitEditMode(false, true))
                {
                    // if we have a validation error, we should not change
                    // focus since the user may be still in that tool
                    return true;
                }
            }

            ToolBase tool = null;

			switch( keyCode )
			{
					case Keys.Enter:

						if ( toolWithFocus != null && toolWithFocus.EnabledResolved )
						{
							return toolWithFocus.OnEnterKeyPressed();
						}
						break;

					case Keys.Left:
					case Keys.Right:
						// On a vertical toolbar the Left and Right keys take the roles that Up and
						// Down have on a horizontal one, and the reverse is also true.
						if ( this.IsVertical )
						{
							if ( toolWithFocus != null && toolWithFocus.PopupTool != null )
								return OpenPopupViaKey( toolWithFocus.PopupTool );

							return ActivateToolAboveOrBelowViaKey( toolWithFocus, keyCode ==Keys.Right ? true : false );
						}

						bool activated = ActivateToolLeftOrRightViaKey( toolWithFocus, keyCode == Keys.Left ? true : false );

						if ( activated && keyCodeTemp == Keys.Tab && null != this.ToolbarsManager.ActiveTool 
							&& this.ToolbarsManager.ActiveTool != toolWithFocus
							&& this.ToolbarsManager.ActiveTool.Editor != null )
						{
							this.ToolbarsManager.ActiveTool.EnterEditMode();
						}

						return activated;

					case Keys.Up:
					case Keys.Down:

						if ( this.IsVertical )
						{
							tool = keyCode == Keys.Up ? 
								Tools.GetPreviousTool(toolWithFocus, true, true, false, true) : 
								Tools.GetNextTool(toolWithFocus, true, true, false, true);
						}
						else
						{
							if ( toolWithFocus != null && toolWithFocus.PopupTool != null )
								return OpenPopupViaKey( toolWithFocus.PopupTool );

							// On a horizontal toolbar, Up or Down on an editor tool enters edit
							// mode and drops the editor down if it supports that, instead of
							// moving the focus.
							if( toolWithFocus != null && toolWithFocus.Editor != null)
							{
								UIElement editElement = toolWithFocus.UIElement;
								if ( editElement != null )
									editElement = editElement.GetDescendant(typeof(EmbeddableUIElementBase));		
					
								if(editElement != null)
								{
									toolWithFocus.Editor.EnterEditMode(editElement as EmbeddableUIElementBase);

									if ( toolWithFocus.Editor.IsInEditMode && toolWithFocus.Editor.SupportsDropDown )
										toolWithFocus.Editor.DropDown(  );

									return true;
								}
							}

							return ActivateToolAboveOrBelowViaKey( toolWithFocus, keyCode == Keys.Up ? true : false );
						}

						break;
			}

			return ( tool != null && ActivateToolViaKey(toolWithFocus, tool) );
		}
		#endregion ProcessNavigationKey

		#region RefreshDockAreaContents
		internal void RefreshDockAreaContents()
		{
			if (this.dockedPosition == DockedPosition.Floating)
			{
				// A floating toolbar repaints through its own window. A docked one repaints
				// through its dock area, if it has one.
				FloatingToolbarWindowBase floatingWindow = this.ToolbarsManager.GetFloatingWindow( this );
				if ( null != floatingWindow )
				{
					floatingWindow.DirtyChildElements();
				}
			}
			else
			{
                // The toolbar may not be in a dock area.
                //
				UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea(this);
				if (null != dockArea)
				{
					dockArea.DirtyChildElements();
				}
			}
		}
		#endregion RefreshDockAreaContents

		#region ResetToolDockedSettings
		/// <summary>
		/// Resets the explictly bumped settings on the tools
		/// </summary>
		internal void ResetToolDockedSettings()
		{
			this.toolsHaveBeenBumped = false;

			for (int i = 0; i < this.Tools.Count; i++)
			{
				ToolBase t = this.Tools[ i ];
				t.BumpedFromToolbar = false;
				t.SpringWidth = 0;
			}
		}
		#endregion ResetToolDockedSettings

		#region RestoreLastDockedPosition
		internal void RestoreLastDockedPosition( )
		{
			// A toolbar that was never docked has nowhere to return to.
			if ( this.positionWhenLastDocked != DockedPosition.Floating )
				this.Reposition( this.positionWhenLastDocked, this.dockedRowWhenLastDocked, this.dockedColumnWhenLastDocked );
		}
		#endregion // RestoreLastDockedPosition

		#region SaveDockedPosition
		internal void SaveDockedPosition()
		{
			// Only docked positions are saved, so floating does not overwrite the last docked
			// place.
			if (this.dockedPosition != DockedPosition.Floating)
			{
				this.positionWhenLastDocked		= this.dockedPosition;
				this.dockedRowWhenLastDocked	= this.dockedRow;
				this.dockedColumnWhenLastDocked = this.dockedColumn;
			}
		}
		#endregion SaveDockedPosition

		#region SetDockedPosition
		// Moves the toolbar to the dock area of the new docked position and notifies
		// all linked instances of the property change if the position changed.
		//
		internal void SetDockedPosition(DockedPosition newDockedPosition)
		{
			// dockChanged is taken before the assignment. The toolbar is still removed and added
			// again even when the position is unchanged, which refreshes its place in the dock
			// area.
			bool dockChanged = ! ( newDockedPosition == this.dockedPosition );
			
			// An undefined enum value is rejected before the toolbar is taken out of its dock
			// area, so a bad value leaves the layout untouched.
			if ( ! Enum.IsDefined( typeof( DockedPosition ), newDockedPosition ) )
				throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_56") );

			// remove the toolbar from it's dock area before setting up
			// the docked position.
			if ( null != this.ToolbarsManager )
				this.ToolbarsManager.RemoveToolbarFromDockArea(this);


			// now assign the new dock position
			this.dockedPosition = newDockedPosition;

			if ( null != this.ToolbarsManager )
			{
				// now re-add the toolbar to the appropriate dock area
				this.ToolbarsManager.AddToolbarToDockArea(this);
			}

			// notify anyone who is interested
			if ( dockChanged )
				this.NotifyPropChange( PropertyIds.DockedPosition );
		}

		#endregion SetDockedPosition

		#region VerifyCanBeModified
		internal void VerifyCanBeModified()
		{
			// An inherited toolbar can't be modified at design time.
			// 
			if ( this.inherited && null != this.ToolbarsManager && this.ToolbarsManager.IsDesignMode )
				throw new System.NotSupportedException( SR.GetString("LE_V2_Exception_113") );
		}
		#endregion VerifyCanBeModified

		#region Private Methods

		#region ActivateToolAboveOrBelowViaKey
		private bool ActivateToolAboveOrBelowViaKey(ToolBase toolWithFocus, bool above)
		{
			// Moving between rows only happens on floating toolbars, because only they wrap tools
			// into several rows.
			if ( this.DockedPosition != DockedPosition.Floating )
				return false;

			// Determine the approximate size of the toolbar
			ToolBase nextTool = null;
			UltraToolbar.ToolbarMetrics metrics = this.GetMetrics( this.FloatingSize, Size.Empty );

			if( metrics != null )
			{
				UltraToolbar.ToolbarToolRow [] rows = metrics.GetToolRows( );

				// Get the first tool above the toolWithFocus within the same row as the tool.
				if ( rows.Length > 0 && ( toolWithFocus == null || rows.Length > 1 ) )
				{
					if ( above )
						nextTool = metrics.GetToolAbove( toolWithFocus, true, false );
					else
						nextTool = metrics.GetToolBelow( toolWithFocus, true, false );
				}


				// No tools left within this toolbar's bounds.
				// Try to skip to the quickcustomize button before moving to the next toolbar.
				if ( nextTool == null )
				{
					// Get the quickcust and just skip to it.
					if ( rootToolbars != null )
					{
						foreach( UltraToolbar toolbar in rootToolbars )
						{
							if ( toolbar.QuickCustomizeTool.IsOpen )
							{
								if( toolbar.QuickCustomizeTool.MenuAgent.MenuItems.Count > 0 )
								{
									// unselect the current item since
									// the menu item will be selected
									this.ToolbarsManager.InternalSetActiveTool( null, false, true );

									toolbar.QuickCustomizeTool.MenuAgent.MenuItems[ 0 ].Activate();
								}

								return true;
							}
						}
					}

					// If there wasn't a quickcustomize button, wrap around to the
					// first or last row of the toolbar.
					if ( above )
						nextTool = metrics.GetToolAbove( null, true, false );
					else
						nextTool = metrics.GetToolBelow( null, true, false );
				}

			}
			
			// If there are no tools, just return
			if (nextTool == null)
				return false;
			else
				return ActivateToolViaKey(toolWithFocus, nextTool);
		}
		#endregion ActivateToolAboveOrBelowViaKey

		#region ActivateToolLeftOrRightViaKey
		private bool ActivateToolLeftOrRightViaKey(ToolBase toolWithFocus, bool left)
		{
			// On the left, get the previous tool
			ToolBase nextTool = null;
			if (left)
				nextTool = Tools.GetPreviousTool(toolWithFocus, true, true, false, false);
			else
				nextTool = Tools.GetNextTool(toolWithFocus, true, true, false, false);

			// There are no more tools in that direction
			if (nextTool == null)
			{
				// see if the quickcust button is opened - if it is then set the focus
				// to the first item in that popup
				if ( rootToolbars != null )
				{
					foreach( UltraToolbar toolbar in rootToolbars )
					{
						if ( toolbar.QuickCustomizeTool.IsOpen )
						{
							if( toolbar.QuickCustomizeTool.MenuAgent.MenuItems.Count > 0 )
							{
								// unselect the current item since
								// the menu item will be selected
								this.ToolbarsManager.InternalSetActiveTool( null, false, true );

								toolbar.QuickCustomizeTool.MenuAgent.MenuItems[ 0 ].Activate();
							}

							return true;
						}
					}
				}

				// wrap around to the other end of the toolbar
				//
				nextTool = null;
				if (left)
					nextTool = Tools.GetPreviousTool(null, true, true, false, false);
				else
					nextTool = Tools.GetNextTool(null, true, true, false, false);
			}

			// If there are no tools left on the toolbar, don't do any processing
			if (nextTool== null)
				return false;
			else
				return ActivateToolViaKey(toolWithFocus, nextTool);
		}
		#endregion ActivateToolLeftOrRightViaKey

		#region ActivateToolViaKey
		private bool ActivateToolViaKey(ToolBase toolWithFocus, ToolBase toolToFocus)
		{
			// a check to make sure that we can activate this tool
			//
			if( toolToFocus != null && toolToFocus != toolWithFocus )
			{
				// store our states so that we can avoid some execess
				// painting
				//
				this.ToolbarsManager.AllowToolbarCaptureRelease = false;
				this.ToolbarsManager.MenuAnimationEnabled = false;

				try
				{
					// close the open submenu of the tool that had the focus, if any
					//
					PopupToolBase submenuTool = toolWithFocus == null ? 
						null : toolWithFocus.PopupTool;

					if( submenuTool != null && submenuTool.IsOpen )
						submenuTool.CloseDropDown();

					this.ToolbarsManager.InternalSetActiveTool( toolToFocus, true, true );

					// If we're using the autodropdown mode, then activate the menu
					if ( AutoDropDownMode == true && 
						 toolToFocus.IsActiveTool == true && 
						 this == this.ToolbarsManager.ToolbarWithCapture &&
						 toolToFocus != null &&
						 toolToFocus.PopupTool != null )
					{
						toolToFocus.PopupTool.DropDown( );

						// Refresh the popup to show the state properly
						if ( toolToFocus.PopupTool.IsOpen )
							toolToFocus.PopupTool.MenuAgent.PopupControl.Update();
					}
				}
				finally
				{
					// restore the toolbar's capture flags
					//
					this.ToolbarsManager.AllowToolbarCaptureRelease = true;
					this.ToolbarsManager.MenuAnimationEnabled = true;
				}

				return true;
			}
			return false;
		}
		#endregion ActivateToolViaKey

		#region OpenPopupViaKey
		private bool OpenPopupViaKey(PopupToolBase popupTool)
		{
			if ( popupTool != null && !popupTool.IsOpen )
			{
				popupTool.DropDown();

				if ( popupTool.IsOpen )
				{
					// do not activate the popup form if it is a PopupMenuTool
					if ( !( popupTool.UnderlyingTool is PopupMenuTool ) )
					{
						try
						{
							UIPermission perm = null;
							// The window permission is asserted only for popup types signed with
							// the same public key. A denied activation is ignored, and the popup
							// stays open.
							if ( DisposableObject.HasSamePublicKey( popupTool.GetType( ) ) )
							{
								perm = new UIPermission( UIPermissionWindow.AllWindows );
								perm.Assert( );
							}

							// The popup may be in a different window.
							//
							popupTool.MenuAgent.PopupControl.FindForm( ).Activate( );

							// If it's a control container then also set the focus to the
							// contained control
							if ( popupTool.IsControlContainer && popupTool.Control != null )
								popupTool.Control.Focus( ); 
						}
						catch( System.Security.SecurityException )
						{
						}
					}

					return true;
				}

				return false;
			}
			return false;
		}
		#endregion OpenPopupViaKey

		#endregion Private Methods

		#endregion Internal/Protected/Private Methods

        #region IToolsCollectionOwner Members

        /// <summary>
        /// A toolbar may hold the same tool key more than once, but never an empty key.
        /// </summary>
        bool IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
        {
            return true;
        }

        bool IToolsCollectionOwner.AllowEmptyKeysInCollection(ToolsCollectionBase toolsCollection)
        {
            return false;
        }

        /// <summary>
        /// Tools added here are cloned instances that share their props with the root tool.
        /// </summary>
        bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
        {
            return true;
        }

        bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
        {
            // Tearaway and bumped toolbars only mirror other tools, so their collection cannot be
            // edited.
            return null != this.TearawayToolOwner || null != this.rootToolbars;
        }

        UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
        {
            get
            {
                return this.ToolbarsManager;
            }
        }

        object IToolsCollectionOwner.Object
        {
            get { return this; }
        }

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// A control container tool added here takes over the contained control, but only when
			// no other instance holds it and the toolbar is in a dock area.
			if ( null != this.ToolbarsManager && tool.UnderlyingTool is ControlContainerTool )
			{
				ControlContainerTool containerTool = (ControlContainerTool)tool.UnderlyingTool;

				if ( null == containerTool.ToolWithContainedControl )
				{
					UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this );
					if ( null != dockArea )
						tool.SetToolWithContainedControl( true, dockArea );
				}
			}
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			if ( tool.UnderlyingTool is ControlContainerTool )
			{
				ControlContainerTool containerTool = (ControlContainerTool)tool.UnderlyingTool;

				// Only the instance that holds the control releases it.
				if ( containerTool.ToolWithContainedControl == tool )
					tool.SetToolWithContainedControl( false, null );
			}
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		bool IToolsCollectionOwner.CanAddType( Type type, ToolsCollectionBase toolsCollection )
		{
			return type.IsSubclassOf( typeof( ToolBase ) );
		}

        #endregion

        #endregion // Methods

        #region Nested type: ToolbarConverter

        /// <summary>
        /// Type converter for the UltraToolbar.
        /// </summary>
        public class ToolbarConverter : ExpandableObjectConverter
		{
			#region CanConvertTo
			
			/// <summary>
			/// Returns whether the converter can convert to the specified type.
			/// </summary>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}
			#endregion CanConvertTo
			#region ConvertTo
			
			/// <summary>
			/// Converts the value to the specified type.
			/// </summary>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					Type myType = value.GetType();

					ConstructorInfo ci = myType.GetConstructor( new System.Type[]{ typeof( string ) } );      

					UltraToolbar toolbarInstance = (UltraToolbar)value;

					// The designer rebuilds a toolbar through the key-only constructor. The
					// remaining properties are serialized separately.
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { toolbarInstance.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
			#endregion ConvertTo
		}
		#endregion ToolbarConverter

        #region Nested type: ToolbarDockPositionComparer

        internal class ToolbarDockPositionComparer : IComparer
        {
            #region Compare

            /// <summary>
            /// Orders toolbars by their docked position, then docked row, then docked column.
            /// </summary>
            /// <param name="x">First toolbar to be compared</param>
            /// <param name="y">Second toolbar to be compared</param>
            /// <returns></returns>
            public int Compare(object x, object y)
            {
                UltraToolbar tx = x as UltraToolbar;
                UltraToolbar ty = y as UltraToolbar;

                // Toolbars are ordered by the enum value of their position, then by row, then by
                // column. Both arguments must be UltraToolbar.
                if ( tx.DockedPosition < ty.DockedPosition )
                    return -1;
                if ( tx.DockedPosition > ty.DockedPosition )
                    return 1;

                if ( tx.DockedRow < ty.DockedRow )
                    return -1;
                if ( tx.DockedRow > ty.DockedRow )
                    return 1;

                if ( tx.DockedColumn < ty.DockedColumn )
                    return -1;
                if ( tx.DockedColumn > ty.DockedColumn )
                    return 1;


                return 0;
            }

            #endregion // Compare
        }
        #endregion ToolbarDockPositionComparer

		#region ToolbarMetrics
		// Storage class used for calculating the layout of 
		// a background toolbar
		//
		internal sealed class ToolbarMetrics
		{
			private UltraToolbar			toolbar				= null;
			private ArrayList				toolRows			= null;

			internal ToolbarMetrics( UltraToolbar toolbar, Size cachedSize, Size delta )
			{
				this.toolbar = toolbar;
				this.toolRows = new ArrayList( 10 );

				this.CalculateFloatingMetrics( cachedSize, delta );
			}

			/// <summary>
			/// Sizes a floating toolbar by packing its tool groups into rows at a trial width.
			/// delta.Height steers the result: a positive value narrows the toolbar so it grows
			/// taller, and a negative value widens it so it grows shorter. cachedSize is empty the
			/// first time; in that case the limit is the whole virtual screen minus the window
			/// border and caption.
			/// </summary>
			internal void CalculateFloatingMetrics( Size cachedSize, Size delta )
			{
				Size size;

				// The floating toolbar window is allowed to be resized at most upto the 
				// virtual screen less its borders.
				// 
				int xboundsTweak = DockedPosition.Floating == this.toolbar.DockedPosition ? 6 : 0;

				// With no cached size, the largest possible area is used. For example, a 1920x1080
				// virtual screen with a caption of 18 gives 1914x1056.
				if ( Size.Empty == cachedSize )
				{
					// The first layout starts from the whole virtual screen as its upper bound.
					size = SystemInformation.VirtualScreen.Size;
					size.Width -= xboundsTweak;

					if ( null != this.Toolbar && null != this.Toolbar.ToolbarsManager )
						size.Height -= 6 + this.Toolbar.ToolbarsManager.FloatingToolbarCaptionHeight;
					else
						size.Height -= 6 + SystemInformation.ToolWindowCaptionHeight;
				}
				else
				{
					size = cachedSize;

					// The requested growth is clamped so the floating window never exceeds the
					// virtual screen.
					size.Width = Math.Min( size.Width + delta.Width, SystemInformation.VirtualScreen.Size.Width - xboundsTweak );

					if ( null != this.Toolbar && null != this.Toolbar.ToolbarsManager )
						size.Height = Math.Min( size.Height + delta.Height, SystemInformation.VirtualScreen.Size.Height - ( this.Toolbar.ToolbarsManager.FloatingToolbarCaptionHeight + 6 ));
					else
						size.Height = Math.Min( size.Height + delta.Height, SystemInformation.VirtualScreen.Size.Height - ( SystemInformation.ToolWindowCaptionHeight + 6 ));
				}

				int remainingTime	= 0;
				bool hasCorrectGroup = false;

				// get the number of groups
				for (int i = 0; i < this.toolbar.Tools.Count; i++)
				{
					ToolBase t = this.toolbar.Tools[i];
					if (t.VisibleResolved)
					{
						// This counts groups. A group starts at every tool that is first in its
						// group, and also at the first visible tool even when that tool is not
						// flagged as first in group.
						if( t.IsFirstInGroupResolved || !hasCorrectGroup )
						{
							remainingTime++;
							hasCorrectGroup = true;
						}
					}
				}

				// If there are no tools, we should still get metrics for the special
				// purpose tools (close, restore, picker, etc)
				if( remainingTime == 0 )
				{
					if( this.Toolbar.QuickCustomizeToolWidth > 0 || this.Toolbar.CloseWindowTool != null || this.Toolbar.SystemMenuToolSize.Width > 0 )
					{
						remainingTime = 1;
					}
					else
					{
						this.toolRows.Clear( );
						return;
					}
				}

				ToolGroup [] toolGroups = new ToolGroup[ remainingTime ];

				int size_n = 0, size_w = 0, size_z = 0, size_x = 0, i_newGroup = 0;

				Size size_y = Size.Empty;

				// If none of the tools starts a group, then use a single group
				// of the special tools only.
				if(!hasCorrectGroup)
				{
					// This branch runs only when remainingTime was forced to 1 with no visible
					// tools. The group is built from the special tools alone.
					toolGroups[0] = new ToolGroup(this, null);
					size_z    = toolGroups[0].NarrowestToolWidth;
					size_w    = toolGroups[0].ShortestToolHeight;
					size_n    = toolGroups[0].WidestToolWidth;
					size_x    = toolGroups[0].TallestToolHeight;
				}
			
				else
				{
					// init our calculations
					hasCorrectGroup = false;
			
					// figure out how many tools we have and how many groups 
					// we have implicitly created
					for( int i = 0; i < this.toolbar.Tools.Count; i++)
					{
						ToolBase t = this.toolbar.Tools[i];

						if (t.VisibleResolved)
						{
							if( t.IsFirstInGroupResolved || ! hasCorrectGroup )
							{
								// Set the flag indicating that we found a correct group
								hasCorrectGroup = true;

								// If it's a tool group pass the corresponding tool					
								toolGroups[ i_newGroup ] = new ToolGroup( this, t );

								// A value of 0 means not yet set, so the first group seeds each
								// running minimum and maximum.
								if ( size_z == 0 )
								{
									size_z = toolGroups[ i_newGroup ].NarrowestToolWidth;
								}
								else
								{
									size_z = Math.Min(size_z, toolGroups[i_newGroup].NarrowestToolWidth);
								}

								if ( size_w == 0 )
								{
									size_w = toolGroups[ i_newGroup ].ShortestToolHeight;
								}
								else
								{
									size_w = Math.Min(size_w, toolGroups[i_newGroup].ShortestToolHeight);
								}

								if ( size_n == 0 )
								{
									size_n = toolGroups[ i_newGroup ].WidestToolWidth;
								}
								else
								{
									size_n = Math.Max(size_n, toolGroups[i_newGroup].WidestToolWidth);
								}

								if ( size_x == 0 )
								{
									size_x = toolGroups[ i_newGroup ].TallestToolHeight;
								}
								else
								{
									size_x = Math.Max(size_x, toolGroups[i_newGroup].TallestToolHeight);
								}

								// Increment the groups
								i_newGroup++;
							}
						}
					}
				}

				// set the separate var to our largest width so that we don't overwrite
				// it durring the calculations
				int size_m = size.Width;

				// Just calculate the metrics and store them off
				this.CalculateFloatingMetricsHelper( toolGroups, Math.Max( size_n, size_m ) );

				if ( delta.Height != 0 )
				{
					// Make the toolbar narrower so it takes up more height
					if ( delta.Height > 0 )
					{
						// Make the toolbar narrower until a couple of tools are forced into
						// a new row
						while( size_m > size_n )
						{
							size_y = this.Size;
							if ( size_y.Height >= size.Height - size_w / 2 )
								break;

							size_m = Math.Max( size_n, size_m - size_z );
							this.CalculateFloatingMetricsHelper( toolGroups, size_m );
						}
					}

					// Make the toolbar wider so it takes up less height
					if( delta.Height < 0 )
					{
						// The width grows until the height falls to the target plus half the
						// shortest tool, or until the screen width is reached. A single row cannot
						// get any shorter, so the loop ends there as well.
						while( this.toolRows.Count > 1 )
						{						
                            // Force the toolbar to be wider
							size_y = this.Size;
							if ( size_y.Height < size.Height + size_w / 2 )
								break;

                            size_m = Math.Min(SystemInformation.VirtualScreen.Width - xboundsTweak, size_m + size_z);

                            this.CalculateFloatingMetricsHelper( toolGroups, size_m );

							if ( size_m >= SystemInformation.VirtualScreen.Width - xboundsTweak )
								break;
						}
					}
				}

				Size newSize = this.Size;
				// Calculate the widest width so we can fill it in with the rest of the rows
				if ( newSize.Width > size_m )
					this.CalculateFloatingMetricsHelper( toolGroups, newSize.Width + 1 );
			}

			// This helper is simply used to recalculate the metrics on demand
			private void CalculateFloatingMetricsHelper( ToolGroup [] toolGroups, int maxWidth )
			{
				// clear the current cache
				this.toolRows.Clear( );

				// Walk the toolgroups accumulating them into toolrows
				for( int i = 0; i < toolGroups.Length; i++ )
				{
					toolGroups[ i ].CalculateMetrics( maxWidth );
				}
			}

			// Used to walk the rows backward and find the first tool AT set offset where
			// the direction of movement is up or to the left. Can return null meaning
			// needs to skip rows.
			internal ToolBase GetToolAbove( ToolBase startAtTool, bool selectableToolsOnly, bool wrapAround )
			{
				// Count is never negative, so in practice this guard only checks for null.
				if ( this.toolRows == null || this.toolRows.Count < 0 )
				{
					return null;
				}

				int targetOffset = 0;
				ToolBase foundTool = null;

				UltraToolbar.ToolbarToolRow currentRow = null;

				// Loop over the rows backward
				for( int i = this.toolRows.Count - 1; i >= 0; i-- )
				{
					ToolbarToolRow row = this.toolRows[ i ] as ToolbarToolRow;

					// If we have a starting tool, find its row
					if ( startAtTool != null )
					{
						// Rows before the starting tool's row are skipped. The starting row itself
						// records the horizontal offset that the search then looks for in the rows
						// that follow.
						if ( currentRow == null && row.Contains( startAtTool ) == true )
						{
							currentRow = row;
							targetOffset = currentRow.GetToolOffset( startAtTool );
							continue;
						}
						else if ( currentRow == null )
							continue;
					}

					// Get the tool under that offset
					foundTool = row.GetToolAtOffset( targetOffset, selectableToolsOnly );
					if ( foundTool != null )
						return foundTool;
				}

				// Since we did not find an enabled tool, if startAtTool has been specified -
				// recursively search again from the end
				//
				if( wrapAround == true && startAtTool != null )
					return GetToolAbove( null, selectableToolsOnly, false );

				return null;
			}

			// Used to walk the rows forward and find the first tool AT set offset where
			// the direction of movement is down or to the right. Can return null meaning
			// needs to skip rows
			internal ToolBase GetToolBelow( ToolBase startAtTool, bool selectableToolsOnly, bool wrapAround )
			{
				if ( this.toolRows == null || this.toolRows.Count < 0 )
					return null;

				int targetOffset = 0;
				ToolBase foundTool = null;

				UltraToolbar.ToolbarToolRow currentRow = null;

				// Loop over the rows forward
				for( int i = 0; i < this.toolRows.Count; i++ )
				{
					ToolbarToolRow row = this.toolRows[ i ] as ToolbarToolRow;

					// If we have a starting tool, find its row
					if ( startAtTool != null )
					{
						if ( currentRow == null && row.Contains( startAtTool ) == true )
						{
							currentRow = row;
							targetOffset = currentRow.GetToolOffset( startAtTool );
							continue;
						}
						else if ( currentRow == null )
							continue;
					}

					// Get the tool under that offset
					foundTool = row.GetToolAtOffset( targetOffset, selectableToolsOnly );
					if ( foundTool != null )
						return foundTool;
				}

				// Since we did not find an enabled tool, if startAtTool has been specified -
				// recursively search again from the tip of the toolbar row list.
				if ( wrapAround == true && startAtTool != null )
					return GetToolBelow( null, selectableToolsOnly, false );

				// Couldn't find a tool in those rows
				return null;
			}

			internal ToolbarToolRow [] GetToolRows( )
			{
				ToolbarToolRow [] rows = new ToolbarToolRow[ this.toolRows.Count ];
				for( int i = 0; i < this.toolRows.Count; i++ )
				{
					rows[ i ] = this.toolRows[ i ] as ToolbarToolRow;
				}
				return rows;
			}

			internal ToolbarToolRow GetLastToolRow( )
			{
				if ( this.toolRows.Count > 0 )
					return this.toolRows[ this.toolRows.Count - 1 ] as ToolbarToolRow;

				// Asking for the last row when there are none creates the first row, so the caller
				// always gets a row to fill.
				return InternalAddRow( );
			}

			internal ToolbarToolRow InternalAddRow( )
			{
				ToolbarToolRow row = new ToolbarToolRow( this );
				this.toolRows.Add( row );
				return row;
			}

			internal Size Size
			{
				get
				{
					Size size = Size.Empty;

					ToolbarSettingsResolved settings = this.toolbar.SettingsResolved;

					foreach( ToolbarToolRow row in this.toolRows )
					{
						Size rowSize = row.Size;
						size.Height += rowSize.Height;
						size.Width = Math.Max( size.Width, rowSize.Width );

						if ( row.NeedsHorizontalSeparator )
							size.Height += UltraToolbar.HORIZONTAL_SEPARATOR_HEIGHT;
					}

					if ( size.Height == 0 )
						size.Height = ToolBase.DEFAULT_TOOL_HEIGHT;

					// An empty toolbar being customized is given one default tool's width, so it
					// can still be seen and dropped onto.
					if ( size.Width == 0 && this.Toolbar.ToolbarsManager.Customizing == true )
						size.Width += ToolBase.DEFAULT_TOOL_WIDTH;

					size.Width   += this.Toolbar.GrabHandleWidth + settings.PaddingLeftResolved + settings.PaddingRightResolved;

					// When customizing in Office2003 style, the vertical padding is left out.
					if( this.toolbar == null || this.toolbar.ToolbarsManager == null ||
						!this.toolbar.ToolbarsManager.Customizing ||
						this.toolbar.ToolbarsManager.Style != ToolbarStyle.Office2003)
						size.Height  += settings.PaddingTopResolved  + settings.PaddingBottomResolved;

					// If there is a grab handle, then add the padding after it.
					//
					if ( this.toolbar.GrabHandleWidth > 0 )
						size.Width += GRABHANDLE_PADDING_AFTER;
					
					if ( this.toolbar.ToolbarsManager.Style == ToolbarStyle.Office2000 )
						size.Width += 2;

					// account for the borders of a docked toolbar
					//
					if ( this.toolbar.DockedPosition != DockedPosition.Floating )
					{
						UIElementBorderStyle resolvedBorderStyle = settings.BorderStyleDockedResolved;

						// Docked borders count on all four sides. The extra 1 pixel of width
						// matches Width.
						UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( resolvedBorderStyle, Border3DSide.All );
						size.Width  += 1 + borderWidths.Left + borderWidths.Right;
						size.Height += borderWidths.Top + borderWidths.Bottom;
					}

					return size;
				}
			}

			internal UltraToolbar Toolbar
			{
				get { return this.toolbar; }
			}
		}
		#endregion ToolbarMetrics

		#region ToolGroup
		// Calculate how to tools group together and store their
		// width
		internal sealed class ToolGroup
		{
			private ToolbarMetrics			metrics					= null;
			private ToolBase				firstVisibleTool		= null;
			private Size[]					toolSizes				= null;
			private ToolBase[]				tools					= null;
			private int						narrowestToolWidth		= 0;
			private int						widestToolWidth			= 0;
			private int						shortestToolHeight		= 0;
			private int						tallestToolHeight		= 0;

			/// <summary>
			/// Collects the visible tools from firstVisibleTool up to the next tool that starts a
			/// group. The system menu is prepended only to the first group, and the quick customize
			/// and window buttons are appended only to the last group. A null firstVisibleTool
			/// gives index -1, which is clamped to start at 0.
			/// </summary>
			internal ToolGroup( ToolbarMetrics metrics, ToolBase firstVisibleTool )
			{
				this.metrics = metrics;
				this.firstVisibleTool = firstVisibleTool;

				int toolCount = 0;
				int i;

				// A negative index from a null first tool becomes 0, so the group starts at the
				// first tool.
				int start = Math.Max( 0, this.metrics.Toolbar.Tools.IndexOf( firstVisibleTool ) );

				// Figure out how many tools we're going to need to keep track of
				bool hasCorrectGroup = true, previousToolsHaveBeenIgnored = true;

				for( i = 0; i < this.metrics.Toolbar.Tools.Count; i++ )
				{
					ToolBase t = this.metrics.Toolbar.Tools[ i ];
					if ( t.VisibleResolved == true )
					{
						if( i < start )
						{
							// There are visible tools before this group, skip ahead to the group
							previousToolsHaveBeenIgnored = false;
							// Visible tools that come before start belong to earlier groups. The
							// loop jumps ahead to start, and the flag records that this is not the
							// first group.
							i = start - 1;
						}
						else
						{
							// If this is the first tool of the next group then we're done
							if ( t.IsFirstInGroupResolved && t != firstVisibleTool )
							{
								// Reaching the next group means this is not the last group, so the
								// trailing special tools are left to that later group.
								hasCorrectGroup = false;
								break;
							}

							// Increment our counter indicating how many tools we're
							// going to need to keep track of
							toolCount++;
						}
					}
				}

				// now tally up the tools that are not in the normal tools collection
				// such as the system menu, the quickcust button and the window buttons
				//
				int countSpecialTools		= 0;
				int quickCustomizeWidth		= 0;
				Size sysMenuSize			= Size.Empty;
				Size closeButtonSize		= Size.Empty;
				
				// Only the first group can hold the system menu, so it is always at the far left.
				if( previousToolsHaveBeenIgnored )
				{
					sysMenuSize = this.metrics.Toolbar.SystemMenuToolSize;
					if ( sysMenuSize.Width > 0 ) 
						countSpecialTools++;
				}

				if ( hasCorrectGroup )
				{
					quickCustomizeWidth = this.metrics.Toolbar.QuickCustomizeToolWidth;
					if( quickCustomizeWidth > 0 ) 
						countSpecialTools++;

					if ( null !=  this.metrics.Toolbar.CloseWindowTool )
					{
						closeButtonSize = this.metrics.Toolbar.CloseWindowTool.CalculateLogicalSizeOfToolInstance();
						countSpecialTools++;

						if ( null !=  this.metrics.Toolbar.RestoreWindowTool )
							countSpecialTools++;

						if ( null !=  this.metrics.Toolbar.MinimizeWindowTool )
							countSpecialTools++;
					}
					
				}

				// Setup our storage between the totals
				this.toolSizes = new Size[ toolCount + countSpecialTools ];
				this.tools	   = new ToolBase[ toolCount + countSpecialTools ];

				// store off our temp variables
				int j = 0;

				// Now store the information off
				//
				if( sysMenuSize.Width > 0 )
				{
					// The system menu always takes slot 0, because it is placed before any other
					// tool.
					this.tools[0] = this.metrics.Toolbar.ToolbarsManager.SystemMenu;
					this.toolSizes[ 0 ].Width = sysMenuSize.Width;
					this.toolSizes[ 0 ].Height = sysMenuSize.Height;
					
					this.MaintainToolSizeRangeHelper( this.toolSizes[ 0 ] );
					j++;
				}
				
				for( i = start; i < this.metrics.Toolbar.Tools.Count; i++ ) 
				{
					ToolBase t = this.metrics.Toolbar.Tools[ i ];
					if ( t.VisibleResolved == true )
					{
						// If we're at the end of the group of related tools, break out
						if ( t.IsFirstInGroupResolved && t != firstVisibleTool )
							break;

						// Calculate the layout metric of the tool
						this.tools[ j ] = t;
						this.toolSizes[ j ] = t.CalculateLogicalSizeOfToolInstance( );
						// The tool's own logical width is overridden with WidthResolved, so the
						// spring and bump state from AdjustToolWidths counts toward the size.
						this.toolSizes[ j ].Width = t.WidthResolved;

						// Calculate the largest, smallest, widest and narrowest widths
						this.MaintainToolSizeRangeHelper( this.toolSizes[ j ] );

						// Increment to the next potential tool
						j++;
					}
				}

				// Get the sizes of the cust button and close buttons if the group has them
				int countCustButton = -1;
				if( quickCustomizeWidth > 0 )
				{					
					this.tools[ j ] = this.metrics.Toolbar.QuickCustomizeTool;
					countCustButton = j;
					j++;
				}

				// The window buttons go in minimize, restore, close order and all share the size
				// of the close button.
				if( closeButtonSize.Width > 0 )
				{
					if ( null !=  this.metrics.Toolbar.MinimizeWindowTool )
					{
						this.tools[ j ] = this.metrics.Toolbar.MinimizeWindowTool;
						this.toolSizes[ j ] = closeButtonSize;
						j++;
					}

					if ( null !=  this.metrics.Toolbar.RestoreWindowTool )
					{
						this.tools[ j ] = this.metrics.Toolbar.RestoreWindowTool;
						this.toolSizes[ j ] = closeButtonSize;
						j++;
					}

					this.tools[ j ] = this.metrics.Toolbar.CloseWindowTool;
					this.toolSizes[ j ] = closeButtonSize;
					j++;

					this.MaintainToolSizeRangeHelper( closeButtonSize );
				}
			
				// Take the default buttons into account when calculating heights
				if ( countCustButton >= 0 )
				{
					this.toolSizes[ countCustButton ].Width		= quickCustomizeWidth;
					// The quick customize button is at least 22 tall and matches the tallest tool
					// in its group.
					this.toolSizes[ countCustButton ].Height	= Math.Max( 22, this.tallestToolHeight );
					this.MaintainToolSizeRangeHelper( this.toolSizes[ countCustButton ] );
				}
			}

			internal void CalculateMetrics( int maxWidth )
			{
				bool forceHorizontalSeparatorOnFirstToolInGroup = false;

				if( this.toolSizes != null && this.toolSizes.Length > 0 ) 
				{
					// Start with the last row and add the tools to that
					// until we hit our max or forcenewrow calculation
					ToolbarToolRow row = this.metrics.GetLastToolRow( );
					// A group that will not fit beside what the current row already holds starts
					// on a new row. In styles other than Office2003, that row then draws a
					// horizontal separator.
					if( row.Size.Width > 0 )
					{
						// Now check to see if we snuck over the edge
						if( row.Size.Width + this.SingleRowSize.Width > maxWidth )
						{
							// If not the Office2003 style we need to draw a separator
							if ( this.metrics.Toolbar.ToolbarsManager.Style != ToolbarStyle.Office2003)
								forceHorizontalSeparatorOnFirstToolInGroup = true;

							// start a new row with the first tool
							row = this.metrics.InternalAddRow( );
						}
					}

					// Walk each tool size, pushing them on the empty row until we're full
					for( int i = 0; i < this.toolSizes.Length; i++ )
					{
						ToolBase tool = this.tools[ i ];
						Size toolSize = this.toolSizes[ i ];

						// If the row's width is empty don't do any other checks
						if ( row.Size.Width != 0 )
						{
							// row's not empty and our max width is limited, so that we don't have too much slack
							if ( ( row.Size.Width + toolSize.Width ) > maxWidth )
							{
								// Finish off the existing row and start a new one
								row = this.metrics.InternalAddRow( );
							}
							// Keep the window buttons together, starting from the MinimizeWindowTool.
							else if( tool is SystemActionTool && tool == this.metrics.Toolbar.MinimizeWindowTool )
							{
								// The minimize, restore and close buttons move to a new row
								// together if all three would not fit, so they are never split
								// across rows. The check assumes three buttons of equal width plus
								// the extra padding.
								if( row.Size.Width + UltraToolbar.CloseButtonExtraPadding + ( 3 * toolSize.Width ) > maxWidth )
								{
									row = this.metrics.InternalAddRow( );
								}
							}
						}

						// Add the tool to the row on the metrics
						row.InternalAddTool( tool, toolSize, forceHorizontalSeparatorOnFirstToolInGroup );

						// Only the first tool placed by this group can carry the separator
						// request.
						forceHorizontalSeparatorOnFirstToolInGroup = false;
					}
				}
			}

			// Update our internal calculations based on
			// the latest tool metrics
			private void MaintainToolSizeRangeHelper( Size toolSize )
			{
				// Zero means unset, so a zero-width tool does not hold the minimum width down.
				if ( narrowestToolWidth  == 0 )
					narrowestToolWidth  = toolSize.Width;
				else 
					narrowestToolWidth = Math.Min( narrowestToolWidth, toolSize.Width );

				if( shortestToolHeight == 0 )
					shortestToolHeight = toolSize.Height;
				else 
					shortestToolHeight = Math.Min( shortestToolHeight, toolSize.Height );

				if( widestToolWidth == 0 )
					widestToolWidth = toolSize.Width;
				else
					widestToolWidth = Math.Max( widestToolWidth, toolSize.Width );

				if( tallestToolHeight == 0 )
					tallestToolHeight = toolSize.Height;
				else
					tallestToolHeight = Math.Max( tallestToolHeight, toolSize.Height );
			}

			internal int NarrowestToolWidth
			{
				get
				{
					return this.narrowestToolWidth;
				}
			}

			internal int ShortestToolHeight
			{
				get
				{
					return this.shortestToolHeight;
				}
			}

			// Calculate a single row in the tool group
			internal Size SingleRowSize
			{
				get
				{
					Size size = Size.Empty;

					if( this.toolSizes != null && this.toolSizes.Length > 0 ) 
					{
						// Account for the tool spacing between the tools.
						//
						int spacingBetween  = this.metrics.Toolbar.SettingsResolved.ToolSpacingResolved;

						// Add up all the sizes in a row
						for( int i = 0; i < this.toolSizes.Length; i++ )
						{
							Size temp = this.toolSizes[ i ];
							size.Width += temp.Width;
							size.Height = Math.Max( size.Height, temp.Height );

							// Add the space between the tools that is specified in ToolSpacing property
							// to the toolbar's width.
							//
							if( i > 0 )
							{
								size.Width += spacingBetween;
							}
						}
					}

					return size;
				}
			}

			internal int TallestToolHeight
			{
				get
				{
					return this.tallestToolHeight;
				}
			}

			internal int WidestToolWidth
			{
				get
				{
					return this.widestToolWidth;
				}
			}
			
		}
		#endregion ToolGroup

		#region ToolbarToolRow
		// A single row of tools within the calculated layout of a toolbar
		//
		internal sealed class ToolbarToolRow
		{
			private ToolbarMetrics			metrics						= null;
			private Size					size						= Size.Empty;
			private ArrayList				tools						= null;
			private bool					needsHorizontalSeparator	= false;

			internal ToolbarToolRow( ToolbarMetrics metrics )
			{
				this.metrics = metrics;
				this.tools = new ArrayList( this.metrics.Toolbar.Tools.Count );
			}

			internal bool Contains( ToolBase tool )
			{
				if ( this.tools == null )
					return false;

				return this.tools.Contains( tool );
			}

			// Returns the tool at the specified horizontal offset. If the offset lies
			// beyond the tool, the closer of the neighbouring tools is returned.
			internal ToolBase GetToolAtOffset( int targetOffset, bool selectableToolsOnly )
			{
				if ( this.tools == null )
					return null;

				int offset = 0;
				int toolExtent = 0;
				int previousToolEnd = 0;
				ToolBase previousTool = null;

				foreach( ToolBase tool in this.tools )
				{
					if ( offset != 0 && tool.IsFirstInGroupResolved )
						offset += UltraToolbar.VERTICAL_SEPARATOR_WIDTH;

					toolExtent = tool.WidthResolved + this.metrics.Toolbar.SettingsResolved.ToolSpacingResolved;

					if ( ! selectableToolsOnly || ( tool.CanActivate && tool.EnabledResolved ) )
					{
						if ( offset + toolExtent > targetOffset )
						{
							if ( offset > targetOffset && previousTool != null 
								&& offset - targetOffset > targetOffset - previousToolEnd )
								return previousTool;

							return tool;
						}

						previousTool = tool;
						previousToolEnd = offset + toolExtent;
					}

					offset += toolExtent;
				}

				// An offset beyond the end of the row gives the last selectable tool, or null if
				// there is none.
				return previousTool;
			}

			/// <summary>
			/// Uses the same offset rules as GetToolAtOffset, so the two stay consistent. A tool
			/// not in the row gives 0.
			/// </summary>
			internal int GetToolOffset( ToolBase tool )
			{
				if ( this.tools == null || tool == null )
					return 0;

				int offset = 0;

				foreach( ToolBase rowTool in this.tools )
				{
					if ( offset != 0 && rowTool.IsFirstInGroupResolved )
						offset += UltraToolbar.VERTICAL_SEPARATOR_WIDTH;

					if ( rowTool == tool )
						return offset;

					offset += rowTool.WidthResolved + this.metrics.Toolbar.SettingsResolved.ToolSpacingResolved;
				}

				return 0;
			}

			internal ToolBase[] GetTools( )
			{
				ToolBase[] rowTools = new ToolBase[ this.tools.Count ];
				for( int i = 0; i < this.tools.Count; i++ )
				{
					rowTools[ i ] = this.tools[ i ] as ToolBase;
				}
				return rowTools;
			}

			internal void InternalAddTool( ToolBase tool, Size toolSize, bool needsHorizontalSeparator )
			{
				// Once one tool in the row asks for a separator, the row keeps it.
				this.needsHorizontalSeparator = this.needsHorizontalSeparator || needsHorizontalSeparator;

				this.size.Width += toolSize.Width;

				// The quick customize button sits directly against the tool before it, with no
				// tool spacing.
				if ( this.tools.Count > 0 && ! ( tool is QuickCustomizeTool ) )
					this.size.Width += this.metrics.Toolbar.SettingsResolved.ToolSpacingResolved;

				if ( this.tools.Count != 0 && tool.IsFirstInGroupResolved )
					this.size.Width += UltraToolbar.VERTICAL_SEPARATOR_WIDTH;

				// The gap before the minimize, restore and close buttons matches the
				// CloseButtonExtraPadding that CalculateMetrics reserves.
				if ( tool is SystemActionTool && tool == this.metrics.Toolbar.MinimizeWindowTool )
					this.size.Width += UltraToolbar.CloseButtonExtraPadding;

				// The main menu bar and popup control containers don't get the padding
				// around their tools.
				//
				if ( this.metrics.Toolbar.IsMainMenuBar 
					|| this.metrics.Toolbar.TearawayToolOwner is PopupControlContainerTool )
				{
					// The main menu bar and popup control containers use the tool height with no
					// padding.
					this.size.Height = Math.Max( toolSize.Height, this.size.Height );
				}
				else
				{
					ToolbarSettingsResolved settings = this.metrics.Toolbar.SettingsResolved;
					this.size.Height = Math.Max( toolSize.Height + settings.PaddingTopResolved + settings.PaddingBottomResolved, this.size.Height );
				}

				this.tools.Add( tool );
			}

			internal bool NeedsHorizontalSeparator
			{
				get { return this.needsHorizontalSeparator; }
			}

			internal Size Size
			{
				get { return this.size; }
			}

			internal int ToolCount
			{
				get { return this.tools.Count; }
			}
		}
		#endregion ToolbarToolRow

		#region ToolbarAccessibleObject
		/// <summary>
		/// Accessible object representing an UltraToolbar.
		/// </summary>
		public class ToolbarAccessibleObject : AccessibleObjectWrapper
		{
			private UltraToolbar toolbar = null;

			/// <summary>
			/// Initializes a new ToolbarAccessibleObject for the specified toolbar.
			/// </summary>
			public ToolbarAccessibleObject( UltraToolbar toolbar )
			{
                this.toolbar = toolbar;
			}			

			/// <summary>
			/// Returns the screen bounds of the toolbar.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.toolbar.UIElement;

					if ( element == null )
						return Rectangle.Empty;

					return element.Control.RectangleToScreen( element.Rect );
				}
			}
			
			/// <summary>
			/// Returns the default action.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// Returns the description.
			/// </summary>
			public override string Description
			{
				get
				{
					return this.Toolbar.AccessibleDescription;
				}
			}

			/// <summary>
			/// Performs the default action.
			/// </summary>
			public override void DoDefaultAction()
			{
			}

			/// <summary>
			/// Returns the child at the specified index.
			/// </summary>
			public override AccessibleObject GetChild( int index )
			{
				if ( index >= 0 && index < this.Toolbar.Tools.Count )
					return this.Toolbar.Tools[ index ].AccessibilityObject;

				// An index past the tools goes to the quick customize tool. This matches the extra
				// child that GetChildCount counts.
				return this.Toolbar.QuickCustomizeTool.AccessibilityObject;
			}

			/// <summary>
			/// Returns the number of children.
			/// </summary>
			public override int GetChildCount()
			{
				int count = this.Toolbar.Tools.Count;

				if ( this.Toolbar.ShowQuickCustomizeTool )
					count++;

				return count;
			}

			/// <summary>
			/// Returns the focused object.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// Returns the control used for marshalling.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return this.Toolbar.ToolbarsManager.DockWithinContainer;
			}

			/// <summary>
			/// Returns the selected object.
			/// </summary>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Returns the help text.
			/// </summary>
			public override string Help
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// Returns the object at the specified screen coordinates.
			/// </summary>
			public override AccessibleObject HitTest( int x, int y )
			{
				return base.HitTest (x, y);
			}

			/// <summary>
			/// Returns or sets the accessible name.
			/// </summary>
			public override string Name
			{
				get
				{
					// A name set through the accessibility object wins over AccessibleName, which
					// in turn wins over the localized default.
					string name = base.Name;

					if ( name != null && name.Length > 0 )
						return name;

					name = this.Toolbar.AccessibleName;

					if ( name != null && name.Length > 0 )
						return name;

					return SR.GetString( "AccessibleName_Toolbar" );
				}

				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraToolbarsDockArea dockArea = this.Toolbar.DockArea;
				if ( dockArea != null )
					return dockArea.NavigateToolbar( this.Toolbar, navdir );

				return null;
			}

			/// <summary>
			/// Returns the parent accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					UltraToolbarsDockArea dockArea = this.Toolbar.DockArea;
					if ( dockArea != null )
						return dockArea.AccessibilityObject;

					return null;
				}
			}

			/// <summary>
			/// Returns the accessible role.
			/// </summary>
			public override AccessibleRole Role
			{
				get 
				{
					if ( this.Toolbar.IsMainMenuBar )
						return AccessibleRole.MenuBar;

					return AccessibleRole.ToolBar;
				}
			}

			/// <summary>
			/// Modifies the selection.
			/// </summary>
			public override void Select( AccessibleSelection flags )
			{
			}

			/// <summary>
			/// Returns the accessible state.
			/// </summary>
			public override AccessibleStates State
			{
				get 
				{ 
					AccessibleStates state = AccessibleStates.Focusable | AccessibleStates.Focused;
					
					// A docked toolbar can be moved unless the toolbars are locked.
					if ( this.Toolbar.DockedPosition != DockedPosition.Floating && !this.Toolbar.ToolbarsManager.LockToolbars )
						state |= AccessibleStates.Moveable;
						
					if ( !this.Toolbar.VisibleResolved )
						state |= AccessibleStates.Invisible;

					return state;
				}
			}

			/// <summary>
			/// Returns the toolbar represented by this object.
			/// </summary>
			public UltraToolbar Toolbar
			{
				get { return this.toolbar; }
			}
		}
		#endregion ToolbarAccessibleObject

        #region Nested type: ToolAreaInformation

        internal partial struct ToolAreaInformation
        {
            #region Member Vars

            public System.Drawing.Rectangle ToolArea;
            public System.Drawing.Rectangle GrabHandleArea;
            public Point FirstToolLocation;
            public UltraToolbar.ToolbarMetrics ToolbarMetrics;

            #endregion //Member Vars

            /// <summary>
            /// Splits the toolbar's rectangle into the grab handle area, at its start, and the tool
            /// area inside the borders of a docked toolbar and the padding, and lays the tools out
            /// in the tool area.
            /// </summary>
            internal static ToolAreaInformation FromToolbar( UltraToolbar toolbar, System.Drawing.Rectangle rect )
            {
                ToolAreaInformation info = new ToolAreaInformation();
                ToolbarSettingsResolved settings = toolbar.SettingsResolved;
                System.Drawing.Rectangle area = rect;

                if ( toolbar.DockedPosition != DockedPosition.Floating )
                {
                    UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( settings.BorderStyleDockedResolved, Border3DSide.All, null );
                    area = new System.Drawing.Rectangle( area.X + borders.Left, area.Y + borders.Top,
                        area.Width - borders.Left - borders.Right, area.Height - borders.Top - borders.Bottom );
                }

                area = new System.Drawing.Rectangle( area.X + settings.PaddingLeftResolved, area.Y + settings.PaddingTopResolved,
                    area.Width - settings.PaddingLeftResolved - settings.PaddingRightResolved,
                    area.Height - settings.PaddingTopResolved - settings.PaddingBottomResolved );

                int grabHandle = toolbar.GrabHandleWidth;
                if ( grabHandle > 0 )
                {
                    if ( toolbar.IsVertical )
                    {
                        info.GrabHandleArea = new System.Drawing.Rectangle( area.X, area.Y, area.Width, grabHandle );
                        area.Y += grabHandle;
                        area.Height -= grabHandle;
                    }
                    else
                    {
                        info.GrabHandleArea = new System.Drawing.Rectangle( area.X, area.Y, grabHandle, area.Height );
                        area.X += grabHandle;
                        area.Width -= grabHandle;
                    }
                }

                info.ToolArea = area;
                info.FirstToolLocation = area.Location;
                // A floating toolbar, in a floating window or a popup, keeps the rows of the floating
                // size that its window was sized to, as its keyboard navigation does.
                info.ToolbarMetrics = toolbar.DockedPosition == DockedPosition.Floating ? toolbar.GetMetrics( toolbar.FloatingSize, Size.Empty )
                    : toolbar.GetMetrics( new Size( Math.Max( 0, area.Width ), Math.Max( 0, area.Height ) ), Size.Empty );
                return info;
            }
        }
        #endregion ToolAreaInformation
	}
}
