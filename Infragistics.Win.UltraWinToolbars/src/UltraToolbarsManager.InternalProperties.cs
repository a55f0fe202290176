/*
 * Holds the public Toolbars, ToolbarSettings and Tools members and the two large-image flags, each
 * with the ShouldSerialize/Reset pair the designer uses, plus the internal state and helper
 * objects the rest of the manager reads while drawing, customizing and handling menus. Most
 * helpers are created on first access and cached in a field, and the three data objects are wired
 * to SubObjectPropChangeHandler when they are created, so changes inside them reach the manager.
 * Several getters pass the call to MdiParentManager when IsMdiMerged is true, so a merged MDI
 * child uses its parent's popup manager, capture, edit state and image-size settings. Images come
 * either from the GetCachedBitmap cache, which ClearBitmapCache empties, or from one-time drawing
 * and embedded cursor resources.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Design;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
    #region UltraToolbarsManager

    /// <summary>
    /// Component that extends winforms.
    /// </summary>
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider
    {
        #region Reset

        /// <summary>
        /// Resets Style to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStyle()
		{
			// Assigns through the Style property rather than the field, so whatever the setter
			// does on a change also runs on reset.
			this.Style = ToolbarStyle.OfficeXP;
		}

		#endregion Reset

		#region Toolbars


		/// <summary>
		/// A collection of <b>UltraToolbar</b> instances which represent the toolbars within the <b>UltraToolbarsManager</b>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_Toolbars")]
		public ToolbarsCollection Toolbars
		{
			get
			{
				// The collection is built only when the field is null, so the change handler is
				// subscribed exactly once for the life of the collection.
				if (null == this.toolbars)
				{
					this.toolbars = new ToolbarsCollection(this);
					this.toolbars.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				return this.toolbars;
			}
		}

		/// <summary>
		/// Returns true if the Toolbars collection has any items and should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeToolbars()
		{
			// Reads the field instead of the Toolbars property so that asking whether to serialize
			// never creates an empty collection.
			if (null != this.toolbars && this.toolbars.Count > 0)
				return true;
			return false;
		}

		/// <summary>
		/// Resets the Toolbars collection to its default state by removing any Toolbars that were added at design-time.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void ResetToolbars()
		{
			if (null != this.toolbars)
			{
				// For a form inheriting toolbars from a base form, only toolbars added on this
				// level are removed and inherited ones stay; for example with [inherited A, B, C],
				// index 0 keeps A, index 1 removes B, the index steps back so C, now at index 1,
				// is removed next.
				if (this.DesignMode && this.hasInheritedToolbars)
				{
					for (int i = 0; i < this.toolbars.Count; i++)
						if (!this.toolbars[i].Inherited)
						{
							this.toolbars.RemoveAt(i);
							// decrement loop index so that we don't skip anything
							i--;
						}
				}
				else
					this.toolbars.Clear();
			}
		}

		#endregion Toolbars

		#region ToolbarSettings

		/// <summary>
		/// Contains various toolbar settings which may be changed to customize the appearance/behavior of toolbars, menus, etc.
		/// </summary>
		/// <remarks>
		/// <p><seealso cref="ToolbarSettings"/></p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ToolbarSettings")]
		public ToolbarSettings ToolbarSettings
		{
			get
			{
				if (null == this.toolbarSettings)
				{
					this.toolbarSettings = new ToolbarSettings(this);
					this.toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				return this.toolbarSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ToolbarSettings"/> property value needs to be persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeToolbarSettings()
		{
			// Reading the ToolbarSettings property creates the settings object if it does not
			// exist yet; ForceSerialization makes the settings persist even when ShouldSerialize
			// reports nothing changed.
			return this.ToolbarSettings.ShouldSerialize() || (this.toolbarSettings != null && this.toolbarSettings.ForceSerialization);
		}

		/// <summary>
		/// Resets ToolbarSettings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetToolbarSettings()
        {
            // If the settings object was never created there is nothing to reset, and none is
            // created here.
            if (null != this.toolbarSettings)
                this.toolbarSettings.Reset();
        }

		#endregion ToolbarSettings

		#region Tools

		/// <summary>
		/// A collection of <b>ToolBase</b> instances which represent the master list of tools for the <b>UltraToolbarsManager</b>.
		/// </summary>
		/// <remarks>
		/// <para class="body">This collection contains all the tools that may be added or assigned to any of the toolbars on the Toolbars collection.</para>
		/// <p class="body">Note that as tools are added to toolbars, they're added to this collection automatically.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_Tools")]
		public RootToolsCollection Tools
		{
			get
			{
				// Same lazy pattern as Toolbars: created once and hooked once to
				// SubObjectPropChangeHandler.
				if (null == this.tools)
				{
					this.tools = new RootToolsCollection(this);
					this.tools.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				return this.tools;
			}
		}

		/// <summary>
		/// Returns true if the Tools collection has any items and should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTools()
		{
			// Uses the field so the check does not create the Tools collection as a side effect.
			if (null != this.tools && this.tools.Count > 0)
				return true;
			return false;
		}

		/// <summary>
		/// Resets the Tools collection to its default state by removing any Tools that were added at design-time.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void ResetTools()
		{
			if (null != this.tools)
			{
				// Mirrors ResetToolbars: in design mode with inherited tools only tools whose
				// Inherited is false are removed, stepping the index back after each removal.
				if (this.DesignMode && this.hasInheritedTools)
				{
					for (int i = 0; i < this.tools.Count; i++)
						if (!this.tools[i].Inherited)
						{
							this.tools.RemoveAt(i);
							// decrement loop index so that we don't skip anything
							i--;
						}
				}
				else
					this.tools.Clear();
			}
		}

		#endregion Tools

		#region UseLargeImagesOnMenu

		/// <summary>
		/// Indicates whether image storred on the tools should be resized to 24x24 when displayed on a menu.
		/// </summary>
		/// <remarks>
		/// <para class="body">When not using this property, the size of the images on the menu will be resized to 16x16.</para>
		/// </remarks>
		/// <seealso cref="UseLargeImagesOnToolbar"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_UseLargeImagesOnMenu")]
		public bool UseLargeImagesOnMenu
		{
			get { return this.useLargeImagesOnMenu; }
			set
			{
				// Skipping equal values avoids emptying the bitmap cache and raising a change
				// notification for a no-op; the cache is cleared because the image size on menus
				// depends on this flag.
				if (value != this.useLargeImagesOnMenu)
				{
					this.useLargeImagesOnMenu = value;
					this.ClearBitmapCache(false);
					NotifyPropChange(PropertyIds.UseLargeImagesOnMenu);
				}
			}
		}

		/// <summary>
		/// Returns true when UseLargeImagesOnMenu differs from its default, false.
		/// </summary>
		protected bool ShouldSerializeUseLargeImagesOnMenu()
		{
			// The default is false, so the flag itself says whether the value differs from the
			// default.
			return this.useLargeImagesOnMenu;
		}

		/// <summary>
		/// Resets UseLargeImagesOnMenu to false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetUseLargeImagesOnMenu()
		{
			this.UseLargeImagesOnMenu = false;
		}

		#endregion UseLargeImagesOnMenu

		#region UseLargeImagesOnToolbar

		/// <summary>
		/// Indicates whether image storred on the tools should be resized to 24x24 when displayed on a toolbar.
		/// </summary>
		/// <remarks>
		/// <para class="body">When not using this property, the size of the images on the toolbar will be resized to 16x16.</para>
		/// </remarks>
		/// <seealso cref="UseLargeImagesOnMenu"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_UseLargeImagesOnToolbar")]
		public bool UseLargeImagesOnToolbar
		{
			get { return this.useLargeImagesOnToolbar; }
			set
			{
				// Same as UseLargeImagesOnMenu: a real change empties the bitmap cache, then
				// raises the change notification.
				if (value != this.useLargeImagesOnToolbar)
				{
					this.useLargeImagesOnToolbar = value;
					this.ClearBitmapCache(false);
					NotifyPropChange(PropertyIds.UseLargeImagesOnToolbar);
				}
			}
		}

		/// <summary>
		/// Returns true when UseLargeImagesOnToolbar differs from its default, false.
		/// </summary>
		protected bool ShouldSerializeUseLargeImagesOnToolbar()
		{
			return this.useLargeImagesOnToolbar;
		}

		/// <summary>
		/// Resets UseLargeImagesOnToolbar to false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetUseLargeImagesOnToolbar()
		{
			this.UseLargeImagesOnToolbar = false;
		}

		#endregion UseLargeImagesOnToolbar

		#region ShowBuiltInToolTypesInCustomizer [Internal]

		/// <summary>
		/// Virtual hook for the customizer; this class always answers true and a derived manager
		/// may override it.
		/// </summary>
		internal protected virtual bool ShowBuiltInToolTypesInCustomizer
		{
			get
			{
				return true;
			}
		}

		#endregion ShowBuiltInToolTypesInCustomizer [Internal]

		#region ActiveMdiChildForm [Internal]

		internal Form ActiveMdiChildForm
		{
			get
			{
				// Only a Form container can have MDI children, so any other container, or none,
				// gives null.
				Form form = this.DockWithinContainer as Form;

				if (null == form)
					return null;

				return form.ActiveMdiChild;
			}
		}

		#endregion ActiveMdiChildForm [Internal]

		#region AllowToolbarCaptureRelease [Internal]

		internal bool AllowToolbarCaptureRelease
		{
			get { return this.allowToolbarCaptureRelease; }
			set { this.allowToolbarCaptureRelease = value; }
		}

		#endregion AllowToolbarCaptureRelease [Internal]

		#region CheckMarkBitmap [Internal]

		internal Image CheckMarkBitmap
		{
			get
			{
				// Comes from the shared bitmap cache, so it is rebuilt after ClearBitmapCache
				// runs.
				return this.GetCachedBitmap(CachedBitmapIndex.CheckMark);
			}
		}

		#endregion // CheckMarkBitmap [Internal]

		#region CheckMarkElementSize [Internal]

		internal Size CheckMarkElementSize
		{
			get
			{
				// A fixed size, the same for every Style.
				return new Size(21, 20);
			}
		}

		#endregion // CheckMarkElementSize [Internal]

		#region CloseWindowBitmap [Internal]

		internal Image CloseWindowBitmap
		{
			get
			{
				return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow);
			}
		}

		#endregion // CloseWindowBitmap [Internal]

		#region CloseWindowTooltip [Internal]

		internal string CloseWindowTooltip
		{
            get
            {
                // The tooltip text is cached statically on SystemActionTool; when it is still
                // null, the code wraps the form's system menu and populates it, then reads the
                // cache again.
                string closeTip = SystemActionTool.CachedCloseWindowTooltip;

                if (null != closeTip)
                    return closeTip;

                // Any failure is swallowed and the cache is read as it stands, so the result can
                // be null; for example, FindForm returning null makes f.Handle throw, and an empty
                // Toolbars collection makes Toolbars[0] throw.
                try
                {
                    Form f = this.FindForm();

                    // Asserts unmanaged-code permission so the native system-menu call can run
                    // when callers up the stack lack that permission.
                    SecurityPermission Perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    Perm.Assert();

                    IntPtr hSysMenu = NativeWindowMethods.GetSystemMenuApi(f.Handle, false);
                    if (hSysMenu != IntPtr.Zero)
                    {
                        SystemMenuTool sysMenuWrapper = new SystemMenuTool(this.Toolbars[0], hSysMenu);
                        sysMenuWrapper.PopuplateMenu(false);
                    }
                }
                catch
                {
                    //Ignore any exceptions here.
                }

				return SystemActionTool.CachedCloseWindowTooltip;
			}
		}

		#endregion // CloseWindowTooltip [Internal]

		#region ComboEditor [Internal]

		internal EditorWithCombo ComboEditor
		{
			get
			{
				// One combo editor is shared and its events are hooked only when it is created.
				if (null == this.editorWithCombo)
				{
					this.editorWithCombo = new EditorWithCombo();
					this.HookEditorEvents(this.editorWithCombo);
				}

				return this.editorWithCombo;
			}
		}

		#endregion // ComboEditor [Internal]

		#region CurrentPopupControl [Internal]

		internal PopupControlBase CurrentPopupControl
		{
			get
			{
				// PopupControls is used as a stack: the last entry added is the current popup, and
				// an empty or missing list gives null.
				if (null == this.popupControls ||
					this.popupControls.Count < 1)
					return null;

				// The as-cast gives null if the top entry is not a PopupControlBase.
				return this.popupControls[this.popupControls.Count - 1] as PopupControlBase;
			}
		}

		#endregion CurrentPopupControl [Internal]

		#region CustomizeDialog [Internal]

		internal CustomizeDialog CustomizeDialog
		{
			get
			{
				return this.customizeDialog;
			}
		}

		#endregion CustomizeDialog [Internal]

		#region CustomizeDialogHasCapture [Internal]

		internal bool CustomizeDialogHasCapture
		{
			get
			{
				return this.customizeDialogHasCapture;
			}
		}

		#endregion CustomizeDialogHasCapture [Internal]

		#region ToolDragPointInfo [Internal]

        internal ToolDragPointInfo ToolDragPointInfo
        {
            get
            {
                // Created on first use and kept for the life of the manager.
                if (this.toolDragPointInfo == null)
                    this.toolDragPointInfo = new ToolDragPointInfo();
                return this.toolDragPointInfo;
            }
        }

		#endregion ToolDragPointInfo [Internal]

		#region CustomizeToolCopyCursor [Internal]

		internal Cursor CustomizeToolCopyCursor
		{
			get
			{
				// Cursors are loaded lazily from resources embedded next to this type; if the
				// resource stream is missing the field stays null, null is returned and the load
				// is tried again on the next access.
				if (this.customizeToolCopyCursor == null)
				{
					Type type = typeof(UltraToolbarsManager);
					Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "CustomizeToolCopy.cur");
					if (null != stream)
					{
						this.customizeToolCopyCursor = new Cursor(stream);
						// The stream is closed as soon as the Cursor has been built from it.
						stream.Close();
					}
				}

				return this.customizeToolCopyCursor;
			}
		}

		#endregion // CustomizeToolCopyCursor [Internal]

		#region CustomizeToolMoveCursor [Internal]

		internal Cursor CustomizeToolMoveCursor
		{
			get
			{
				// Same lazy resource load as the copy cursor, using the move cursor resource.
				if (this.customizeToolMoveCursor == null)
				{
					Type type = typeof(UltraToolbarsManager);
					Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "CustomizeToolMove.cur");
					if (null != stream)
					{
						this.customizeToolMoveCursor = new Cursor(stream);
						stream.Close();
					}
				}

				return this.customizeToolMoveCursor;
			}
		}

		#endregion // CustomizeToolMoveCursor [Internal]

		#region CustomizeToolNoDropCursor [Internal]

		internal Cursor CustomizeToolNoDropCursor
		{
			get
			{
				// Same lazy resource load, using the no-drop cursor resource.
				if (this.customizeToolNoDropCursor == null)
				{
					Type type = typeof(UltraToolbarsManager);
					Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "CustomizeToolNoDrop.cur");
					if (null != stream)
					{
						this.customizeToolNoDropCursor = new Cursor(stream);
						stream.Close();
					}
				}

				return this.customizeToolNoDropCursor;
			}
		}

		#endregion // CustomizeToolNoDropCursor [Internal]

		#region CustomizeToolResizeCursorEW [Internal]

		internal Cursor CustomizeToolResizeCursorEW
		{
			get
			{
				// Same lazy resource load, for the horizontal resize cursor.
				if (this.customizeToolResizeCursorEW == null)
				{
					Type type = typeof(UltraToolbarsManager);
					Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "CustomizeToolResizeEW.cur");
					if (null != stream)
					{
						this.customizeToolResizeCursorEW = new Cursor(stream);
						stream.Close();
					}
				}

				return this.customizeToolResizeCursorEW;
			}
		}

		#endregion // CustomizeToolResizeCursorEW [Internal]

		#region CustomizeToolResizeCursorNS [Internal]

		internal Cursor CustomizeToolResizeCursorNS
		{
			get
			{
				// Same lazy resource load, for the vertical resize cursor.
				if (this.customizeToolResizeCursorNS == null)
				{
					Type type = typeof(UltraToolbarsManager);
					Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "CustomizeToolResizeNS.cur");
					if (null != stream)
					{
						this.customizeToolResizeCursorNS = new Cursor(stream);
						stream.Close();
					}
				}

				return this.customizeToolResizeCursorNS;
			}
		}

		#endregion // CustomizeToolResizeCursorNS [Internal]

		#region Customizing [Internal]

		internal bool Customizing
		{
			get
			{
				return this.customizing;
			}
			set
			{
				this.customizing = value;
			}
		}

		#endregion // Customizing [Internal]

		#region DefaultBackColor [Internal]

		internal Color DefaultBackColor
		{
			get
			{
				// Toolbars take their colors from the docking container when there is one, and
				// fall back to the system control colors otherwise.
				if (this.dockWithinContainer != null)
					return this.dockWithinContainer.BackColor;

				return SystemColors.Control;
			}
		}

		#endregion DefaultBackColor [Internal]

		#region DefaultForeColor [Internal]

		internal Color DefaultForeColor
		{
			get
			{
				if (this.dockWithinContainer != null)
					return this.dockWithinContainer.ForeColor;

				return SystemColors.ControlText;
			}
		}

		#endregion DefaultForeColor [Internal]

		#region DefaultToolBarPadding [Internal]

		internal int DefaultToolBarPadding
		{
			get
			{
				// Office2000 and Office2003 get 1 pixel of padding; OfficeXP and any value not
				// listed get 0.
				switch (this.Style)
				{
					case ToolbarStyle.Office2000:
						return 1;

					default:
					case ToolbarStyle.OfficeXP:
						return 0;

					case ToolbarStyle.Office2003:
						return 1;
				}
			}
		}

		#endregion DefaultToolBarPadding [Internal]

		#region DesignerHost [Internal]

		internal IDesignerHost DesignerHost
		{
			get
			{
				// GetService gives null outside a designer host, and so does the as-cast for an
				// unexpected type, so callers must handle null.
				return this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			}
		}

		#endregion // DesignerHost [Internal]

		#region DesignerEventService [Internal]

		internal IDesignerEventService DesignerEventService
		{
			get
			{
				return this.GetService(typeof(IDesignerEventService)) as IDesignerEventService;
			}
		}

		#endregion // DesignerEventService [Internal]

		#region DropdownCloseupManager [Internal]

		internal DropdownCloseupManager DropdownCloseupManager
		{
			get
			{
				// Created once, on first use, with this manager as its owner.
				if (null == this.dropdownCloseupManager)
					this.dropdownCloseupManager = new DropdownCloseupManager(this);

				return this.dropdownCloseupManager;
			}
		}

		#endregion //DropdownCloseupManager

		#region EmbeddableEditorOwner [Internal]

		internal EmbeddableEditorOwnerBase EmbeddableEditorOwner
		{
			get
			{
				// One editor owner is shared by the embedded editors and created on first use.
				if (null == this.editorOwner)
					this.editorOwner = new UltraToolbarsManager.EditorOwner(this);

				return this.editorOwner;
			}
		}

		#endregion // EmbeddableEditorOwner [Internal]

		#region FloatingToolbarCaptionHeight [Internal]

		internal int FloatingToolbarCaptionHeight
		{
			get
			{
				// The caption text height is measured once and cached, with values below 1 meaning
				// not measured yet; "Wy" gives both an ascender and a descender, so the height
				// covers the full line.
				if (this.floatingCaptionFontTextHeight < 1)
				{
					Size size = this.MeasureString(new AppearanceData(), UltraToolbarsManager.FloatingCaptionFont, "Wy");
					this.floatingCaptionFontTextHeight = size.Height;
				}

				int textHeight = this.floatingCaptionFontTextHeight;

				// For example, a measured height of 13 gives a caption of 17 in OfficeXP or
				// Office2003 style and 14 in Office2000.
				if (this.IsXpOr2003Style)
					textHeight = textHeight + 4;
				else
					textHeight++;

				return textHeight;
			}
		}

		#endregion // FloatingToolbarCaptionHeight [Internal]

		#region FloatingToolbarCloseButtonBitmap [Internal]

		internal Image FloatingToolbarCloseButtonBitmap
		{
			get
			{
				// Uses the same cached image as CloseWindowBitmap.
				return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow);
			}
		}

		#endregion // FloatingToolbarCloseButtonBitmap [Internal]

		#region FloatingToolbarFadeTimer [Internal]

		internal System.Windows.Forms.Timer FloatingToolbarFadeTimer
		{
			get
			{
				if (null == this.floatingToolbarFadeTimer)
				{
                    // The timer is created disabled, and Tick is hooked only at creation, so the
                    // handler is attached once.
                    this.floatingToolbarFadeTimer = Infragistics.Win.Utilities.CreateTimer();
					this.floatingToolbarFadeTimer.Tick += new EventHandler(this.OnFloatingToolbarFadeTimer);
					this.floatingToolbarFadeTimer.Enabled = false;
				}

				// The interval is refreshed on each access, so a changed fade delay is picked up;
				// values are clamped to at least 250 ms, so a delay of 100 gives 250 and 400 stays
				// 400.
				this.floatingToolbarFadeTimer.Interval = Math.Max(250, this.floatingToolbarFadeDelay);

				return this.floatingToolbarFadeTimer;
			}
		}

		#endregion FloatingToolbarFadeTimer [Internal]

		#region FloatingWindowBeingDragged [Internal]

		internal FloatingToolbarWindowBase FloatingWindowBeingDragged
		{
			get
			{
				return this.floatingWindowBeingDragged;
			}
		}

		#endregion FloatingWindowBeingDragged [Internal]

		#region FloatingWindows [Internal]

		internal ArrayList FloatingWindows
		{
			get
			{
				// 10 is only the initial capacity; the list grows as floating windows are added.
				if (null == this.floatingWindows)
					this.floatingWindows = new ArrayList(10);

				return this.floatingWindows;
			}
		}

		#endregion FloatingWindows [Internal]

		#region FontEditor [Internal]

		internal FontNameEditor FontEditor
		{
			get
			{
				if (null == this.fontEditor)
				{
					this.fontEditor = new FontNameEditor();
					this.HookEditorEvents(this.fontEditor);

					// ShowFontNamesInFont is copied only when the editor is first created.
					this.fontEditor.ShowFontNamesInFont = this.ShowFontNamesInFont;
				}

				return this.fontEditor;
			}
		}

		#endregion // FontEditor [Internal]

		#region FormMainMenu [Internal]

		internal MainMenu FormMainMenu
		{
			get
			{
				try
				{
					MainMenu menu = null;
					// Returns the first MainMenu found among the container's components; with no
					// container the loop throws, and the catch turns that into null.
					foreach (object obj in this.Container.Components)
					{
						menu = obj as MainMenu;
						if (null != menu)
							return menu;
					}
				}
				catch
				{
					// ignore any exceptions
				}

				return null;
			}
		}

		#endregion FormMainMenu [Internal]

		#region FormToolbarControls [Internal]

		internal ToolBar[] FormToolbarControls
		{
			get
			{
				try
				{
					Form form = this.FindForm();

					if (null == form)
						return null;

					ArrayList list = new ArrayList(5);
					// GetToolbarControls fills the list starting from the form's controls; when
					// nothing is found the result is null, not an empty array.
					this.GetToolbarControls(list, form.Controls);
					if (list.Count > 0)
						return (ToolBar[])list.ToArray(typeof(ToolBar));
				}
				catch
				{
					// ignore any exceptions
					return null;
				}

				return null;
			}
		}

		#endregion FormToolbarControls [Internal]

		#region HideNonRecentlyUsedItems [Internal]

		internal bool HideNonRecentlyUsedItems
		{
			get
			{
				// While full menus are forced or the user is customizing, menus always show every
				// item; the stored flag is kept and applies again afterwards.
				if (this.AlwaysShowFullMenus || this.Customizing)
					return false;

				return this.hideNonRecentlyUsedItems;
			}
			set
			{
				this.hideNonRecentlyUsedItems = value;
			}
		}

		#endregion // HideNonRecentlyUsedItems [Internal]

		#region HideToolbarsResolved

        internal bool HideToolbarsResolved
        {
            get
            {
                // In the designer the HideToolbars property decides; at run time that property is
                // not consulted here.
                if ( this.DesignMode )
                    return this.HideToolbars;

                // At run time the toolbars are hidden only when the manager is docked in its own
                // form, that form is an MDI child, a parent manager exists and the two are merged.
                Form form = this.FindForm();

                // if the toolbars manager is docked within a form and it belongs to this form
                if ( null != form && form == this.DockWithinContainer )
                {
                    // if the form is an MdiChild then return true if we are in MdiMerged mode
                    if ( null != form.MdiParent && null != this.MdiParentManager && this.IsMdiMerged )
                        return true;
                    else
                        // if it is not an Mdi Child, then return false
                        return false;
                }

                return false;
            }
        }

        #endregion // HideToolbarsResolved

        #region ImmediateToolTipDisplayMode [Internal] 

        internal bool ImmediateToolTipDisplayMode
		{
			get
			{
				return this.immediateToolTipDisplayMode;
			}
			set
			{
				// Turning the mode off does not change the field here; it only arms
				// ToolTipDisplayModeDelayTimer with a 10 ms interval, so the field stays true for
				// now.
				if (!value)
				{
					this.ToolTipDisplayModeDelayTimer.Interval = 10;
					this.ToolTipDisplayModeDelayTimer.Enabled = true;
				}
				else
				{
					// Turning the mode on takes effect at once and shows the active tool's tooltip
					// without waiting.
					this.immediateToolTipDisplayMode = value;

					if (null != this.ActiveTool)
						this.ActiveTool.DisplayToolTip();
				}
			}
		}

		#endregion // ImmediateToolTipDisplayMode [Internal]

		#region Initialized [Internal]

		internal bool Initialized
		{
			get
			{
				// Exactly the inverse of Initializing.
				return !this.initializing;
			}
		}

		#endregion Initialized [Internal]

		#region Initializing [Internal]

		internal bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}

		#endregion Initializing [Internal]

		#region IsInEditMode [Internal]

		internal bool IsInEditMode
		{
			get
			{
				// The null checks run in order, so a missing active tool or editor gives false
				// instead of throwing.
				return (null != this.ActiveTool &&
					null != this.ActiveTool.Editor &&
					this.ActiveTool.Editor.IsInEditMode);
			}
		}

		#endregion IsInEditMode [Internal]

		#region IsInherited

		/// <summary>
		/// Determines whether or not the control is associated with an inherited component.
		/// </summary>
        internal bool IsInherited
        {
            get
            {
                // Use the inheritance service.
                //
                IInheritanceService inhSvc = this.GetService(typeof(IInheritanceService)) as IInheritanceService;
                if (inhSvc != null)
                {
                    InheritanceAttribute attr = 
                        inhSvc.GetInheritanceAttribute(this);
                    if (attr != null && attr.Equals(InheritanceAttribute.Inherited))
                        return true;
                }

                return false;
            }
        }

		#endregion IsInherited

		#region IsMdiMerged [Internal]

		internal bool IsMdiMerged
		{
			get
			{
				// A child manager compares its MdiMergeable with its parent's; a parent compares
				// its own with the active child's; with neither link the result is false.
				if (null != this.mdiParentManager)
					return this.mdiParentManager.MdiMergeable == this.mdiMergeable;
				return null != this.activeMdiChildManager && this.activeMdiChildManager.MdiMergeable == this.mdiMergeable;
			}
		}

		#endregion // IsMdiMerged [Internal]

		#region IsTabbedMdi [Internal]

		internal bool IsTabbedMdi
		{
			get
			{
				// A child answers with its parent's result; otherwise the form must be an MDI
				// container whose tabbed MDI manager exists and is enabled.
				if (null != this.mdiParentManager)
					return this.mdiParentManager.IsTabbedMdi;

                // Get the TabbedMdiManager
                Form form = this.FindForm();
                if (form == null || !form.IsMdiContainer)
                    return false;

                ITabbedMdiManager tabbedMdiManager = Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager(form);

                return ( null != tabbedMdiManager ) && tabbedMdiManager.Enabled;
			}
		}

		#endregion IsTabbedMdi [Internal]

		#region IsXpOr2003Style [Internal]

		internal bool IsXpOr2003Style
		{
			get
			{
				// Office2000 is the only style listed here that gives false.
				return
					this.Style == ToolbarStyle.Office2003 ||
					this.Style == ToolbarStyle.OfficeXP;
			}
		}

		#endregion // IsXpOr2003Style [Internal]

		#region LeftButtonDownOnMenuItem [Internal]

		internal bool LeftButtonDownOnMenuItem
		{
			get
			{
				return this.leftButtonDownOnMenuItem;
			}
			set
			{
				this.leftButtonDownOnMenuItem = value;
			}
		}

		#endregion LeftButtonDownOnMenuItem [Internal]

		#region Loading [Internal]

		internal bool Loading
		{
			get
			{
				return this.loading;
			}
		}

		#endregion Loading [Internal]

		#region MainMenuBar [Internal]
		
		internal UltraToolbar MainMenuBar
		{
			get
			{
				// Returns the first toolbar flagged as the main menu bar, or null; going through
				// the Toolbars property creates the collection if needed.
				foreach (UltraToolbar toolbar in this.Toolbars)
				{
					if (toolbar.IsMainMenuBar)
						return toolbar;
				}

				return null;
			}
		}

		#endregion MainMenuBar [Internal]

		#region MaximizeWindowBitmap [Internal]

		internal Image MaximizeWindowBitmap
		{
			get
			{
				return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow);
			}
		}

		#endregion // MaximizeWindowBitmap [Internal]

		#region MenuAnimationEnabled [Internal]

		internal bool MenuAnimationEnabled
		{
			get
			{
				return this.menuAnimationEnabled;
			}
			set
			{
				this.menuAnimationEnabled = value;
			}
		}

		#endregion MenuAnimationEnabled [Internal]

		#region MenuExpandButton2003 [Internal]

		internal Image MenuExpandButton2003
		{
			get
			{
				// The expand button image is drawn once into a bitmap and cached; later calls
				// return the same Image.
				if (null == this.menuExpandButton2003)
				{
					Bitmap bmp = new Bitmap(Metrics.MenuExpandButton2003Size.Width, Metrics.MenuExpandButton2003Size.Height);
					Graphics g = Graphics.FromImage(bmp);
					Rectangle r = new Rectangle(new Point(0, 0), Metrics.MenuExpandButton2003Size);

					// The gradient circle's diameter is the rectangle's diagonal plus 2, so the
					// circle encloses the corners; for a 16x16 size the diagonal is about 22.6,
					// the diameter 24, and the rectangle is inflated by 4 on each side to
					// (-4,-4,24,24).
					double theta = Math.Sqrt((double)r.Width * (double)r.Width + (double)r.Height * (double)r.Height);
					int diameter = (int)theta + 2;
					Rectangle circle1 = r;
					circle1.Inflate((diameter - r.Width) / 2, (diameter - r.Height) / 2);

					// Draw a radial gradated ellipse
					GraphicsPath ellipsePath = new GraphicsPath();
					ellipsePath.AddEllipse(circle1);
					PathGradientBrush brush = new PathGradientBrush(ellipsePath);
					brush.CenterColor = Office2003Colors.MenuExpandButtonGradientLight;
					brush.SurroundColors = new Color[] { Office2003Colors.MenuExpandButtonGradientDark };
					Point p = new Point((r.Left + r.Width / 2), (r.Top + r.Height / 2));
					// The gradient center is moved up and left by a quarter of the size, so for
					// 16x16 it goes from (8,8) to (4,4), giving an off-center highlight.
					p.Offset(-(r.Width / 2 / 2), -(r.Height / 2 / 2));
					brush.CenterPoint = p;
					SmoothingMode smoothing = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					// The brush covers the enlarged circle but only the ellipse inside the
					// button's own rectangle is filled, with anti-aliasing turned on just for this
					// fill.
					g.FillEllipse(brush, r);
					g.SmoothingMode = smoothing;
					brush.Dispose();


					Point pt, pt1, pt2, pt3;
					pt = new Point(6, 5);
					// Draws two chevrons, 2 pixels thick and 4 pixels apart: the first from (6,5)
					// down to (8,7) and up to (10,5), then the same one row lower, and the second
					// starting at (6,9).
					for (int i = 0; i < 2; i++)
					{
						pt1 = pt;

						pt2 = pt;
						pt2.Offset(2, 2);

						pt3 = pt;
						pt3.Offset(4, 0);

						g.DrawLine(Pens.Black, pt1, pt2);
						g.DrawLine(Pens.Black, pt2, pt3);

						pt1.Offset(0, 1);
						pt2.Offset(0, 1);
						pt3.Offset(0, 1);

						g.DrawLine(Pens.Black, pt1, pt2);
						g.DrawLine(Pens.Black, pt2, pt3);

						pt.Offset(0, 4);
					}

					// Only the Graphics is disposed; the bitmap is kept in the field.
					g.Dispose();

					this.menuExpandButton2003 = bmp;
				}

				return this.menuExpandButton2003;
			}
		}

		#endregion // MenuExpandButton2003 [Internal]

		#region MenuFont [Internal]

		internal Font MenuFont
		{
			get
			{
				// The system menu font is captured on first access and cached in the field.
				if (null == this.menuFont)
					this.menuFont = SystemInformation.MenuFont;
				return this.menuFont;
			}
		}

		#endregion MenuFont [Internal]

		#region Metrics [Internal]

		internal PopupMenuMetrics Metrics
		{
			get
			{
				if (null == this.metrics)
					this.metrics = new PopupMenuMetrics(this);

				return this.metrics;
			}
		}

		#endregion Metrics [Internal]

		#region MinimizeWindowBitmap [Internal]

		internal Image MinimizeWindowBitmap
		{
			get
			{
				return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow);
			}
		}

		#endregion MinimizeWindowBitmap [Internal]

		#region NoneLiteral [Internal]

		static internal string NoneLiteral
		{
			get
			{
				// Falls back to the built-in text when the resource string is missing or empty.
				string literal = SR.GetString("NoneLiteral");

				if (null != literal && literal.Length > 0)
					return literal;

				return "(none)";
			}
		}

		#endregion NoneLiteral [Internal]

		#region NewMdiChildInitializing [Internal]

		internal UltraToolbarsManager NewMdiChildInitializing
		{
			get
			{
				return this.newMdiChildInitializing;
			}
		}

		#endregion NewMdiChildInitializing [Internal]

		#region PopupControls [Internal]

		internal ArrayList PopupControls
		{
			get
			{
				if (null == this.popupControls)
					this.popupControls = new ArrayList(5);

				return this.popupControls;
			}
		}

		#endregion PopupControls [Internal]

		#region PopupManager [Internal]

		internal PopupManager PopupManager
		{
			get
			{
				// A merged MDI child uses the parent's popup manager, so only one manager handles
				// popups; its own is created only when it is not merged.
				if (null != this.MdiParentManager && this.IsMdiMerged)
					return this.MdiParentManager.PopupManager;

				if (null == this.popupManager)
					this.popupManager = new PopupManager(this);

				return this.popupManager;
			}
		}

		#endregion PopupManager [Internal]

		#region ProcessingSysCommand [Internal]

		internal bool ProcessingSysCommand
		{
			get { return this.processingSysCommand;}
			set { this.processingSysCommand = value; }
		}

		#endregion ProcessingSysCommand [Internal]

		#region QuickCustomizeToolTipText [Internal]

		internal string QuickCustomizeToolTipText
		{
			get
			{
				// OfficeXP and Office2003 share the XP tooltip text; only Office2000 has its own.
				if (this.Style == ToolbarStyle.Office2000)
					return SR.GetString("QuickCustomizeToolTip2000");

				return SR.GetString("QuickCustomizeToolTipXP");
			}
		}

		#endregion QuickCustomizeToolTipText [Internal]

		#region RestoreWindowBitmap [Internal]

		internal Image RestoreWindowBitmap
		{
			get
			{
				return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow);
			}
		}

		#endregion // RestoreWindowBitmap [Internal]

		#region RightAlignedMenusResolved

        internal bool RightAlignedMenusResolved
        {
            get
            {
                // True and False override the system; any other value, such as Default, follows
                // the system's right-aligned menu setting.
                switch (this.rightAlignedMenus)
                {
                    default:
                        return SystemInformation.RightAlignedMenus;
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                }
            }
        }

        #endregion // RightAlignedMenusResolved

        #region SettingsSequence [Internal]

        internal int SettingsSequence
		{
			get
			{
				return this.settingsSequence;
			}
		}

		#endregion SettingsSequence [Internal]

		#region SystemMenu [Internal]

		internal SystemMenuTool SystemMenu
		{
			get
			{
				// No system menu is offered while customizing, when there is no active MDI child,
				// or when that child has no control box, minimize box or maximize box; otherwise
				// the stored field is returned, which may itself be null.
				if (this.Customizing)
					return null;

				Form form = this.ActiveMdiChildForm;

				if (null == form || (!form.ControlBox && !form.MinimizeBox && !form.MaximizeBox))
					return null;

				return this.systemMenu;
			}
		}

		#endregion SystemMenu [Internal]

		#region TextEditor [Internal]

		internal EditorWithText TextEditor
		{
			get
			{
				if (null == this.textEditor)
				{
					this.textEditor = new EditorWithText();
					this.HookEditorEvents(this.textEditor);
				}

				return this.textEditor;
			}
		}

		#endregion // TextEditor [Internal]

		#region ToolbarListMenuAgent [Internal]

		internal ToolbarListMenuAgent ToolbarListMenuAgent
		{
			get
			{
				if (null == this.toolbarListMenuAgent)
					this.toolbarListMenuAgent = new ToolbarListMenuAgent(this);

				return this.toolbarListMenuAgent;
			}
		}

		#endregion ToolbarListMenuAgent [Internal]

		#region ToolBeingCustomized [Internal]

		internal ToolBase ToolBeingCustomized
		{
			set
			{
				// Both the new and the previous tool's elements are invalidated so the customize
				// highlight moves; this also runs when the same tool is set again.
				ToolBase oldValue = this.toolBeingCustomized;
				this.toolBeingCustomized = value;

				if (null != this.toolBeingCustomized && null != this.toolBeingCustomized.UIElement)
					this.toolBeingCustomized.UIElement.Invalidate(true);

				if (null != oldValue && null != oldValue.UIElement)
					oldValue.UIElement.Invalidate(true);

				// The open customize dialog is told about the selection together with the current
				// mouse position.
				if (null != this.customizeDialog)
					this.customizeDialog.OnNewCustomizeToolSelected(value, Control.MousePosition);
			}
			get
			{
				return this.toolBeingCustomized;
			}
		}

		#endregion ToolBeingCustomized [Internal]

		#region ToolBeingDragged [Internal]

		internal ToolBase ToolBeingDragged
		{
			get
			{
				return this.toolBeingDragged;
			}
		}

		#endregion ToolBeingDragged [Internal]

		#region ToolBeingEdited [Internal]

		internal ToolBase ToolBeingEdited
		{
			get
			{
				// Delegate to the parent toolbars manager if one is present.
				//
				if ( null != this.MdiParentManager && this.IsMdiMerged )
					return this.MdiParentManager.ToolBeingEdited;

				return this.toolBeingEdited;
			}
		}

		#endregion ToolBeingEdited [Internal]

		#region ToolBeingResized [Internal]

		internal ToolBase ToolBeingResized
		{
			get
			{
				return this.toolBeingResized;
			}
		}

		#endregion ToolBeingResized [Internal]

		#region ToolbarToolWithFocus [Internal]

		internal ToolBase ToolbarToolWithFocus
		{
			get
			{
				// Return an actual toolbar tool (rather than an intermediate
				// one such as PopupMenuTool) if there is one that has the
				// focus
				//
				ToolBase tool = this.ToolWithFocus;

				// Climbs from the focused tool through its owning menus: a tool owned by a toolbar
				// is returned, a tool owned by a menu leads to that menu tool, and anything else
				// gives null; for example, a button in a popup menu placed on a toolbar leads to
				// that popup menu tool.
				while (null != tool)
				{
					if (tool.OwnerIsToolbar)
						return tool;

					if (!tool.OwnerIsMenu)
						break;
	
					tool = tool.OwningMenu;
				}
				
				return null;
			}
		}

		#endregion ToolbarToolWithFocus [Internal]

		#region ToolbarWithCapture [Internal]

		internal UltraToolbar ToolbarWithCapture
		{
			get
			{
				// A child manager passes both get and set to its parent, so capture is tracked in
				// one place for the whole MDI set.
				if (null != this.mdiParentManager)
					return this.mdiParentManager.ToolbarWithCapture;

				return this.toolbarWithCapture;
			}
			set
			{
				if (null != this.mdiParentManager)
				{
					this.mdiParentManager.ToolbarWithCapture = value;
					return;
				}

				// Check flag AllowToolbarCaptureRelease to determine if
				// we can set this value to NULL
				//
				if (null == value && !this.AllowToolbarCaptureRelease)
					return;

				UltraToolbar oldValue = this.toolbarWithCapture;
				// Releasing capture brings back hiding of non-recent menu items, turns menu
				// animation back on for the toolbar that held capture, and closes its open
				// submenus.
				if (null == value)
				{
					this.HideNonRecentlyUsedItems = true;
					
					if (null != this.toolbarWithCapture)
					{
						this.toolbarWithCapture.IsMenuAnimationActive = true;
						this.toolbarWithCapture.CloseOpenSubmenuTools(null);
					}
				}
				else if (null != value.RootToolbars)
				{
					// if the toolbar being captured is not a root toolbar then bail
					return;
				}

				// Auto drop-down mode is turned off on each toolbar that takes capture.
				this.toolbarWithCapture = value;

				if (null != this.toolbarWithCapture)
					this.toolbarWithCapture.AutoDropDownMode = false;

				// Accessibility clients get SystemMenuEnd for the old toolbar and SystemMenuStart
				// for the new one only when the captured toolbar actually changes.
				if (oldValue != this.toolbarWithCapture)
				{
					// Accessibility support
					if (null != oldValue &&
						null != oldValue.DockArea)
						oldValue.DockArea.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.SystemMenuEnd, -1);

					if (null != this.toolbarWithCapture &&
						null != this.toolbarWithCapture.DockArea)
						this.toolbarWithCapture.DockArea.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.SystemMenuStart, -1);
				}
			}
		}

		#endregion ToolbarWithCapture [Internal]

		#region ToolWithFocus [Internal]

		internal ToolBase ToolWithFocus
		{
			get
			{
				// A tool being edited always wins; otherwise the active tool counts as focused
				// only while a toolbar holds capture.
				if (null != this.toolBeingEdited)
					return this.toolBeingEdited;

				// Reads the field rather than the ToolbarWithCapture property, so on an MDI child
				// the parent's capture is not consulted here.
				if (null == this.toolbarWithCapture)
					return null;

				return this.activeTool;
			}
		}

		#endregion ToolWithFocus [Internal]

		#region ToolTip [Internal]

		internal ToolTip ToolTip
		{
			get
			{
				// Built once, with the docking container passed to its constructor.
				if (null == this.toolTip)
					this.toolTip = new ToolTip(this.DockWithinContainer);

				return this.toolTip;
			}
		}

		#endregion ToolTip [Internal]

		#region ToolTypes [Internal]

		internal static Hashtable ToolTypes
		{
			get
			{
				// Static, so one table is shared by every manager; 15 is only the initial
				// capacity.
				if (null == UltraToolbarsManager.toolTypes)
					UltraToolbarsManager.toolTypes = new Hashtable(15);

				return UltraToolbarsManager.toolTypes;
			}
		}

		#endregion ToolTypes [Internal]

		#region UseLargeImagesOnMenuResolved [Internal]

		internal bool UseLargeImagesOnMenuResolved
		{
			get
			{
				// A merged MDI child uses the parent's large-image setting for menus instead of
				// its own.
				if ( null != this.MdiParentManager && this.IsMdiMerged )
					return this.MdiParentManager.UseLargeImagesOnMenuResolved;

				return this.UseLargeImagesOnMenu;
			}
		}

		#endregion // UseLargeImagesOnMenuResolved [Internal]

		#region UseLargeImagesOnToolbarResolved [Internal]

		internal bool UseLargeImagesOnToolbarResolved
		{
			get
			{
				// Same rule for toolbars: a merged child follows the parent's resolved value.
				if ( null != this.MdiParentManager && this.IsMdiMerged )
					return this.MdiParentManager.UseLargeImagesOnToolbarResolved;

				return this.UseLargeImagesOnToolbar;
			}
		}

		#endregion UseLargeImagesOnToolbarResolved [Internal]
	}

	#endregion UltraToolbarsManager
}
