#region Using directives

using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Used to allow text editing in the toolbars.
    /// </summary>
    /// <remarks>
    /// <p class="body">The TextBoxTool displays an editable text area when it is on a horizontal toolbar or a menu.</p>
    /// </remarks>
    /// <seealso cref="ButtonTool"/>
    /// <seealso cref="ComboBoxTool"/>
    /// <seealso cref="ToolbarBase.Tools"/>
    /// <seealso cref="UltraToolbarsManager.Tools"/>
    /// <seealso cref="TextBoxTool.EditAppearance"/>
    /// <seealso cref="TextBoxTool.HasEditAppearance"/>
    /// <seealso cref="TextBoxTool.Text"/>
    [Serializable]
    [TypeConverter(typeof(TextBoxTool.TextBoxToolConverter))]
	public partial class TextBoxTool : ToolBase, ISerializable
	{
        #region Public Properties

        #region Infrequently Used Properties

			#region CharacterCasing

		/// <summary>
		/// Determines automatic conversion of text to uppercase or lowercase characters.
		/// </summary>
		/// <remarks>
		/// <p class="body">The CharacterCasing property determines whether the control modifies the case of characters as  they are typed or pasted into the control.</p>
		/// <p class="note"><b>Note:</b> This applies only in edit mode, i.e. if you generated the identical string using code and not by  typing into the control, the conversion will not be applied to it.</p>
		/// </remarks>
        /// <seealso cref="TextBoxTool.ResetCharacterCasing"/>
        /// <seealso cref="TextBoxTool.ShouldSerializeCharacterCasing"/>
        [LocalizedDescription("LD_TextBoxTool_P_CharacterCasing")]
        [LocalizedCategory("LC_Appearance")]
		public System.Windows.Forms.CharacterCasing CharacterCasing 
		{
			get
			{
				return this.ExtraSharedProps.CharacterCasing;
			}
			set
			{
				this.ExtraSharedProps.CharacterCasing = value;
			}
		}

		/// <summary>
		/// Determines if the <see cref="CharacterCasing"/> property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeCharacterCasing() 
		{
			// Only the root tool serializes shared values; instances share them through the root,
			// so writing them again would duplicate data.
			return this.IsRootTool &&
				this.ExtraSharedProps.CharacterCasing != CharacterCasing.Normal;
		}

		/// <summary>
		/// Resets the <see cref="CharacterCasing"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCharacterCasing() 
		{
			this.CharacterCasing = CharacterCasing.Normal;
		}

			#endregion // CharacterCasing

		/// <summary>
		/// Returns the default size of the tool instance.
		/// </summary>
		/// <remarks>
		/// <p class="body">Unless the tool is on a vertical toolbar, the default width of a text box and the default tool height are returned.</p>
		/// </remarks>
		/// <value>The default size of the tool.</value>
        /// <seealso cref="ToolBase.ResetWidth"/>
        /// <seealso cref="ToolBase.ResetHeight"/>
        /// <seealso cref="ToolBase.ShouldSerializeHeight"/>
        /// <seealso cref="ToolBase.ShouldSerializeWidth"/>
        [Browsable( false )] 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Size DefaultSize
		{
			get
			{
                if ( this.OwningToolbar != null && this.OwningToolbar.IsVertical )
                    return base.DefaultSize;

                return new Size( TextBoxTool.DEFAULT_TEXTBOX_WIDTH, TextBoxTool.DEFAULT_TOOL_HEIGHT );
			}
		}

		/// <summary>
		/// Used internal to determine the default text horizontal alignment for the tool.
		/// </summary>
		protected internal override HAlign DefaultTextHAlign
		{
			get { return HAlign.Left; }
		}

			#region EditAppearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of the editing area of the TextBoxTool object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The EditAppearance property is used when the <see cref="TextBoxTool"/> object is being edited.
		/// </p>
		/// </remarks>
		/// <seealso cref="HasEditAppearance"/>
		[LocalizedDescription("LD_TextBoxTool_P_EditAppearance")]
        [LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase EditAppearance
		{
			get
			{
				return this.ExtraSharedProps.EditAppearance;
			}
			set
			{
				this.ExtraSharedProps.EditAppearance = value;
			}
		}

        /// <summary>
		/// Returns true if the EditAppearance property has been set to any non-default value.
		/// </summary>
        /// <seealso cref="EditAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasEditAppearance
		{
			get
			{
				return this.ExtraSharedProps.HasEditAppearance;
			}
		}

		/// <summary>
		/// Determines if the <see cref="EditAppearance"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeEditAppearance() 
		{
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeEditAppearance();
		}

		/// <summary>
		/// Resets the <see cref="EditAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEditAppearance() 
		{
			this.ExtraSharedProps.ResetEditAppearance();
		}

			#endregion // EditAppearance

            #region IsInEditMode

        /// <summary>
        /// Gets/sets whether the tool editor is in edit mode.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInEditMode
		{
			get
			{
                // if the manager is null return false
                //
                if ( this.ToolbarsManager == null )
                    return false;

                // Past the manager check the editor is assumed non-null; Editor returns null only
                // when there is no manager.
                EmbeddableEditorBase editor = this.Editor;

				// if the editor isn't in edit mode return false
				//
				if ( editor.IsInEditMode == false )
					return false;

				// return true if the editor is in edit mode and its owner is
				// this tool (or one with the same shared props)
				//
				ToolBase editorTool = editor.ElementBeingEdited.OwnerContext as ToolBase; 

                // Tools that share props share the editor's state, so any instance with the same
                // SharedProps counts as being in edit mode, not only the exact instance being
                // edited.
                return editorTool != null && editorTool.SharedProps == this.SharedProps;
			}
			set
			{
				// if the value doesn't change do nothing
				//
				if ( this.IsInEditMode == value )
					return;
				
				// Entering edit mode needs the tool to be the active tool and to have a UI
				// element; both are checked and reported as InvalidOperationException rather than
				// failing silently.
				if ( value == true )
				{
					this.IsActiveTool = true;

					// Setting IsActiveTool can be refused, so the value is read back to confirm
					// the tool really became active.
					if ( this.IsActiveTool == false )
						throw new InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_49"));
					
					UIElement mainElement = this.UIElement;
					
					if ( mainElement == null )
						throw new InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_50"));

					// If no embeddable descendant element is found, the request is dropped without
					// an exception.
					if ( mainElement != null )
						mainElement = mainElement.GetDescendant( typeof(EmbeddableUIElementBase) );

					if ( mainElement != null )
					{
                        EmbeddableEditorBase editor = this.Editor;
						editor.EnterEditMode( mainElement as EmbeddableUIElementBase );
					}
				}
				else
				{
					// Leaving edit mode is forwarded to the shared editor; the flag values come
					// from the editor's API.
					this.Editor.ExitEditMode( false, true );
				}

			}
		}

            #endregion // IsInEditMode

			#region Locked
		/// <summary>
		/// Used to determine if the end user can modify the text portion of the tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">When Locked is true, the end user cannot edit the text portion of the control. When Locked is false (default), the end user can edit the text in the control.</p>
		/// </remarks>
        /// <seealso cref="TextBoxTool.ResetLocked"/>
		[
		LocalizedDescription("LD_TextBoxTool_P_Locked"),
		LocalizedCategory("LC_Behavior")
		]
		public bool Locked
		{
			get
			{
				return this.ExtraSharedProps.Locked;
			}
			set
			{
                this.ExtraSharedProps.Locked = value;
			}
		} 

		/// <summary>
		/// Returns true when Locked differs from its default, false.
		/// </summary>
		protected bool ShouldSerializeLocked()
		{
			return this.Locked;
		}

		/// <summary>
		/// Resets the <see cref="Locked"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLocked() 
		{
			this.Locked = false;
		}

			#endregion // Locked

			#region MaxLength

		/// <summary>
		/// Specifies the maximum number of characters allowed in the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When MaxLength is set to the default value of 0, the number of characters the user can type is only limited by available system memory.
		/// But if a value greater than 0 is entered, the user cannot type more characters than the specified number.
		/// </p>
		/// <p class="note"><b>Note:</b> This property does not affect the Text property, and you can programmatically 
		/// assign text with a length that exceeds the MaxLength value.</p>
		/// </remarks>
		[
		LocalizedDescription("LD_TextBoxTool_P_MaxLength"),
		LocalizedCategory("LC_Behavior")
		]
		public int MaxLength
		{
			get
			{
				return this.ExtraSharedProps.MaxLength;
			}
			set
			{
                this.ExtraSharedProps.MaxLength = value;
			}
		}

		/// <summary>
		/// Determines if the MaxLength property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeMaxLength() 
		{
			// Zero means no limit, so only positive lengths are stored.
			return this.IsRootTool && this.ExtraSharedProps.MaxLength > 0;
		}

		/// <summary>
		/// Resets the <see cref="MaxLength"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMaxLength() 
		{
            this.ExtraSharedProps.MaxLength = 0;
		}

			#endregion // MaxLength

            #region PasswordChar
        /// <summary>
        /// Gets or sets the character used to mask characters of a password in a tool edit portion
		/// of the TextBoxTool.
        /// </summary>
        /// <remarks>
        /// <p class="body">When PasswordChar is set to null or an empty string (&quot;&quot;), the 
        /// text box does not mask characters as they are typed into the embedded editor. 
		/// Setting the PasswordChar property to any other character causes the text box to 
		/// mask characters with the PasswordChar. This property is useful when the text box is used
		/// for collecting sensitive information, such as a password.</p>
        /// </remarks>
        /// <exception cref="System.ArgumentException">The value assigned to the PasswordChar property is longer than one character.</exception>
        /// 
        /// <seealso cref="TextBoxTool.ResetPasswordChar"/>
        /// <seealso cref="TextBoxTool.ShouldSerializePasswordChar"/>

        [
        LocalizedDescription("LD_TextBoxTool_P_PasswordChar"),
        Localizable(true),
        LocalizedCategory("LC_Data")
        ]
        public string PasswordChar
        {
            get
            {
                return this.ExtraSharedProps.PasswordChar;
            }
            set
            {
                this.ExtraSharedProps.PasswordChar = value;
            }
        }

        /// <summary>
        /// Determines if the <see cref="PasswordChar"/> property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializePasswordChar() 
        {
            // Empty means no masking and is the default. Null differs from string.Empty here, so a
            // null value is still serialized.
            if (this.IsRootTool && this.ExtraSharedProps.PasswordChar != string.Empty)
                return true;
            
            return false;
        }
        
        /// <summary>
        /// Resets the <see cref="PasswordChar"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetPasswordChar() 
        {
            this.PasswordChar = string.Empty;
        }

            #endregion // PasswordChar

            #region SelectionLength

        /// <summary>
        /// Returns and sets the number of characters selected in the
        /// embeddable editor's text box.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionLength
		{
			get
			{
				return this.Editor.SelectionLength;
			}
			set
			{
                if ( value != this.Editor.SelectionLength )
                {
                    this.Editor.SelectionLength = value;

                    this.NotifyPropChange( PropertyIds.SelectionLength );
                }
			}
		}

            #endregion // SelectionLength

            #region SelectionStart
        /// <summary>
        /// Represents the starting point of text selected
		/// in the embeddable editor's text box.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionStart
		{
			get
			{
                return this.Editor.SelectionStart;
			}
			set
			{
                if (value != this.Editor.SelectionStart)
                {
                    this.Editor.SelectionStart = value;
                    this.NotifyPropChange(PropertyIds.SelectionStart);
                }
			}
		}

            #endregion // SelectionStart

            #region SelectedText

        /// <summary>
        /// Returns and sets the currently selected text in the
        /// embeddable editor's text box.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedText
		{
			get
			{
				return this.Editor.SelectedText;
			}
			set
			{
                if (this.Editor.SelectedText != value)
                {
                    this.Editor.SelectedText = value;

                    this.NotifyPropChange(PropertyIds.SelectedText);
                }
			}
		}

            #endregion // SelectedText

		#region Text
		/// <summary>
		/// Returns or sets the text associated with the control when the control is not in edit mode.
		/// </summary>
        /// <remarks>
        /// <seealso cref="TextBoxTool.ResetText"/>
        /// <seealso cref="TextBoxTool.ShouldSerializeText"/>
        /// </remarks>
		[
		LocalizedCategory("LC_Data"),
		Localizable( true ),
		LocalizedDescription("LD_TextBoxTool_P_Text")
		]
		public string Text
		{
			get
			{
				// if in edit mode return the text in the edit control
				//
				if ( this.IsInEditMode && this.Editor.IsEnteringEditMode == false )
				{
					string currentText = this.Editor.CurrentEditText;

					// If null, return an empty string
					//
					return currentText != null ? currentText : string.Empty;
				}

				// otherwise return the text in the shared props
				//
                return this.ExtraSharedProps.Text;
			}
			set
			{
                // it's ok to set the text in the editor's text box while it is in edit mode
                //
				if ( this.IsInEditMode && this.Editor.CurrentEditText != value )
				{
                    //if this is a dropdownlist style combo, we should set the value, invalid values will null out the Text
                    ComboBoxTool combo = this as ComboBoxTool;
                    // A DropDownList combo can only hold values from its list. A value that does
                    // not match an entry clears the text, and that empty string, not the requested
                    // value, is what gets stored in the shared props below.
                    if( combo != null && combo.DropDownStyle == DropDownStyle.DropDownList)
                    {
                        int index = -1;
                        IValueList list = combo.ValueList;
                        // GetValue reports the matched entry through index, which stays -1 when
                        // nothing matches.
                        object val = list.GetValue(value, ref index);
                        //the index is -1 if the value isn't a valid entry, if so set it to an empty value
                        if (index != -1)
                            this.Editor.Value = val;
                        else
                            value = string.Empty;
                        
                    }
                    else
                    {
                        this.Editor.Value = value;
                    }
				}

				// always set the text of the shared props
				//
                this.ExtraSharedProps.SetText(value, this);
			}
		}

		/// <summary>
		/// Determines if the <see cref="Text"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeText() 
		{
			// Null differs from string.Empty here, so a null text is still written.
			if ( this.IsRootTool && this.ExtraSharedProps.Text != string.Empty )
				return true;
			
			return false;
		}
        
		/// <summary>
		/// Resets the <see cref="Text"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetText() 
		{
			this.Text = string.Empty;
		}

			#endregion // Text

			#region VerticalDisplayStyle

		/// <summary>
		/// Returns or sets the re-sizable auto-size style (including pixel width) of the control when it is on a vertical toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value determines whether or not the embedded editor is visible on a vertical toolbar and how the button is sized. Since the text box is typically too small to be readable on a vertical toolbar, this is how one determines how to scale it when it is orientated vertical. The default is ShowAsButton.</p>
		/// </remarks>
		[
		LocalizedDescription("LD_TextBoxTool_P_VerticalDisplayStyle"),
		LocalizedCategory("LC_Appearance")
		]
		public VerticalDisplayStyle VerticalDisplayStyle 
		{
			get
			{
				return this.ExtraSharedProps.VerticalDisplayStyle;
			}
			set
			{
				this.ExtraSharedProps.VerticalDisplayStyle = value;
			}
		}

		/// <summary>
		/// Determines if the <see cref="VerticalDisplayStyle"/> property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeVerticalDisplayStyle() 
		{
			return this.IsRootTool && this.ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.ShowAsButton;
		}

		/// <summary>
		/// Resets the <see cref="VerticalDisplayStyle"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVerticalDisplayStyle() 
		{
			this.VerticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;
		}

			#endregion // VerticalDisplayStyle

        #endregion Infrequently Used Properties

        #endregion Public Properties

        #region Constructor

		/// <summary>
		/// Creates an instance of a TextBoxTool.
		/// </summary>
		/// <param name="key">The key identifying the tool in its collection.</param>
		/// <exception cref="ArgumentException">
		/// Thrown when the key parameter is null or the key is not unique in the collection.
		/// </exception>
		public TextBoxTool( string key ) : base( key )
		{
		}

		/// <summary>
		/// Constructor used during deserialization to initialize a new instance with the serialized property values.
		/// </summary>
		/// <param name="info">The SerializationInfo holding the serialized data.</param>
		/// <param name="context">The source for this deserialization.</param>
		protected TextBoxTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// During deserialization there is no manager yet, so values are parked in a private
			// holder and copied into the shared props by Initialize. Entries with unknown names
			// are ignored, and properties absent from the stream keep the holder's defaults.
			this.serializedProps = null;

			// store the values until the tool is initialized with its manager
			//
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "CharacterCasing":
						this.SerializedProps.characterCasing = (System.Windows.Forms.CharacterCasing)Utils.DeserializeProperty( entry, typeof(System.Windows.Forms.CharacterCasing), this.SerializedProps.characterCasing );
						break;

					case "EditAppearance":
						this.SerializedProps.editAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;

					case "Locked":
						this.SerializedProps.locked = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.SerializedProps.locked );
						break;

					case "MaxLength":
						this.SerializedProps.maxLength = (int)Utils.DeserializeProperty( entry, typeof(int), this.SerializedProps.maxLength );
						break;

					case "PasswordChar":
						this.SerializedProps.passwordChar = (string)Utils.DeserializeProperty( entry, typeof(string), this.SerializedProps.passwordChar );
						break;

					case "Text":
						this.SerializedProps.text = (string)Utils.DeserializeProperty( entry, typeof(string), this.SerializedProps.text );
						break;

					case "VerticalDisplayStyle":
						this.SerializedProps.verticalDisplayStyle = (VerticalDisplayStyle)Utils.DeserializeProperty( entry, typeof(VerticalDisplayStyle), this.SerializedProps.verticalDisplayStyle );
						break;
				}
			}
		}
		
		#endregion Constructor

        #region ISerializable

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion ISerializable

        #region Base Class Overrides

        #region Editor

        /// <summary>
        /// Returns a reference to the shared embeddable editor for the tool.
        /// </summary>
        protected internal override EmbeddableEditorBase Editor
        {
            get
            {
                // Without a manager there is no editor; callers such as IsInEditMode check the
                // manager first for that reason.
                if (this.ToolbarsManager == null)
                    return null;

                // if the manager is merged into an mdi parent manager use the parent's editor
                //
                if ( this.ToolbarsManager.MdiParentManager != null && this.ToolbarsManager.IsMdiMerged )
                    return this.ToolbarsManager.MdiParentManager.TextEditor;

                return this.ToolbarsManager.TextEditor;
            }
        }

        #endregion Editor

        #region EditValue

        /// <summary>
        /// Gets or sets the value being edited by the tool.
        /// </summary>
        protected internal override object EditValue
        {
            get
            {
                return this.Text;
            }
            set
            {
                // set its text to an empty string if the value is null
                //
                if ( value == null )
                {
                    this.Text = string.Empty;
                    return;
                }

                if ( value is string )
                {
                    this.Text = value as string;
                    return;
                }

                // convert the value to text using the editor
                //
                EmbeddableEditorBase editorHelper = this.Editor;

                // Values that are not strings are converted by the editor, which needs the
                // manager's embeddable owner; without those the text falls back to empty.
                if ( editorHelper != null && this.ToolbarsManager != null )
                    this.Text = editorHelper.DataValueToText( value, this.ToolbarsManager.EmbeddableEditorOwner, this );
                else
                    this.Text = string.Empty;
            }
        }

        #endregion EditValue
 
		#region IsVisibleOnVerticalToolbars

		/// <summary>
		/// Returns whether the tool is visible on vertical toolbars.
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get
			{
				return this.ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.Hide;
			}
		}

		#endregion IsVisibleOnVerticalToolbars

        #region EditorContext - Internal

        internal object EditorContext
        {
            get
            {
                return this.ExtraSharedProps.EditorContext;
            }
            set
            {
                this.ExtraSharedProps.EditorContext = value;
            }
        }

        #endregion EditorContext - Internal

		#region SerializedProps

		private TextBoxToolExtraSharedProps SerializedProps
		{
			get
			{
				if ( null == this.serializedProps )
					this.serializedProps = new TextBoxToolExtraSharedProps(this);

				return this.serializedProps;
			}
		}

		#endregion SerializedProps
        
		#region Reset

		/// <summary>
		/// Resets the tool to its default values.
		/// </summary>
		public override void Reset()
		{
			// Shared values are reset only from the root tool, since resetting from an instance
			// would change every instance sharing them. CharacterCasing is not reset here.
			if ( this.IsRootTool )
			{
				this.ResetEditAppearance();
				this.ResetText();
				this.ResetLocked();
				this.ResetMaxLength();
				this.ResetPasswordChar();
				this.ResetVerticalDisplayStyle();
			}

			base.Reset();
		}

		#endregion Reset

        #region SetText - internal
        /// <summary>
        /// Used internally to set the text directly without raising notifications.
        /// </summary>
        internal void InternalSetText( string newVal ) 
        {
            // Writes the field directly, with no VerifyCanBeModified check, no notification and no
            // ToolValueChanged event.
            if ( null != this.ExtraSharedProps )
                this.ExtraSharedProps.text = newVal;
        }

        #endregion SetText - internal

        #region IAccessible interface methods - protected internal

        #region AccessibleChildCount

        /// <summary>
        /// Returns the number of children belonging to the control's AccessibilityObject.
        /// </summary>
        protected override int AccessibleChildCount
        {
            get { return 1; }
        }

        #endregion AccessibleChildCount    
    
        #region AccessibleValue

        /// <summary>
        /// Gets or sets the accessible value.
        /// </summary>
        protected internal override string AccessibleValue
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        #endregion AccessibleValue

		#endregion IAccessible interface methods - protected internal        
    
        #region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Returns the appropriate tool instance size.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method calculates what the width of the tool instance should be.</p>
		/// </remarks>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			// On a vertical toolbar the tool is drawn as a button, so it is sized like one.
			if ( this.IsVertical )
				return this.CalculateLogicalSizeOfToolInstanceAsButton();

			// do a resolve appearance so we can measure the caption accurately
			// so we know how wide the button should be
			AppearanceData appearanceData = new AppearanceData();

			AppearancePropFlags requestedProps = AppearancePropFlags.FontDataName | AppearancePropFlags.FontSize 
				| AppearancePropFlags.TextHAlignAsString
				| AppearancePropFlags.TextVAlignAsString | AppearancePropFlags.TextTrimming
				| AppearancePropFlags.TextOrientation;

			this.ResolveAppearance( true, ref appearanceData, ref requestedProps, this.DrawAsActive, false );

			Size size = this.DefaultSize;
			Size textSize;

			string caption = this.CaptionResolved;

			// With no caption shown, a sample string is measured only to get a line height, and
			// its width is dropped so no caption space is reserved.
			if ( caption != null &&
				caption.Length > 0 &&
				this.InstanceDisplaysText )
			{
				textSize = this.ToolbarsManager.MeasureString( appearanceData, null, caption );
			}
			else
			{
				textSize = this.ToolbarsManager.MeasureString( appearanceData, null, "Wy" );
				textSize.Width = 0;
			}

			// On menus the label padding is always added, even with no caption, so editors on the
			// same menu line up.
			if ( this.OwnerIsMenu )
			{
				size.Width += textSize.Width + this.ToolbarsManager.Metrics.EditorLabelPadding;
				size.Height = Math.Max( textSize.Height, size.Height );
			}
			else 
			{
				if ( caption != null && caption.Length > 0 && this.InstanceDisplaysText )
					size.Width += textSize.Width + this.ToolbarsManager.Metrics.EditorLabelPadding;

				// pad the height depending on whether the XP or 2003 style is used
				//
				size.Height = 4 + Math.Max( textSize.Height, size.Height );

				if ( this.ToolbarsManager.IsXpOr2003Style )
					size.Height += 2;
				else
					size.Height += 3;

			}

			return size;		
		}

        #endregion CalculateLogicalSizeOfToolInstance

        #region CanSetDisplayStyle

        /// <summary>
		/// Indicates whether the DisplayStyle of the tool can be set
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        protected internal override bool CanSetDisplayStyle
        {
            get
            {
                return false;
            }
        }

        #endregion CanSetDisplayStyle
    
        #region CanSetToolWidth

		/// <summary>
		/// Returns a flag indicating whether the Width of the tool can be changed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Indicates whether the Width of the tool can be changed by resizing. Only tools that are not on a vertical toolbar will return true.</p>
		/// </remarks>
		protected internal override bool CanSetToolWidth
		{
			get
			{
                if ( this.OwningToolbar != null && this.OwningToolbar.IsVertical )
                    return false;

                return true;
			}
		}

        #endregion CanSetToolWidth
    
        #region Clone

		/// <summary>
		/// Clones the instance of the tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns a new instance of the tool initialized with settings from this instance.</p>
		/// </remarks>
		/// <param name="cloneNewInstance">If false, new tool inherits the shared properties of this tool. If true, the new tool gets its own shared properties.</param>
		/// <returns>Clone of the tool instance.</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			TextBoxTool newInstance = new TextBoxTool( this.Key );

			newInstance.InitializeFrom( this, cloneNewInstance );

			return newInstance;
		}

        #endregion Clone

		#region DefaultAccessibleRole

		/// <summary>
		/// Gets the Default <b>AccessibleRole</b> property value for the TextBoxTool AccessibleObject.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.Text; }
		}

		#endregion DefaultAccessibleRole

		#region DefaultAction

		/// <summary>
		/// Gets the Default Action <b>AccessibleObject</b> property value for the TextBoxTool.
		/// </summary>
		protected override string DefaultAction
		{
			get { return null; }
		}

		#endregion DefaultAction

        #region DefaultImage

		/// <summary>
		/// Returns the image that should be used as the default image for a tool. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The value is the default vertical text box bitmap provided by the UltraToolbarsManager.</p>
		/// </remarks>
		protected internal override Image DefaultImage
		{
			get
			{
				if ( this.ToolbarsManager == null )
					return null;

				return this.ToolbarsManager.GetDefaultVerticalTextboxToolBitmap();
			}
		}

        #endregion DefaultImage

		#region DefaultInstanceDisplaysText

		/// <summary>
		/// Returns a boolean indicating whether the tool will display its text on a toolbar
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return false;
			}
		}

		#endregion DefaultInstanceDisplaysText

        #region DefaultInstanceDisplaysImage
        /// <summary>
        /// Returns a boolean indicating whether the tool will display its image on a toolbar
        /// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
        {
            get
            {
                return false;
            }
        }
        #endregion DefaultInstanceDisplaysImage

        #region GetAccessibleChild
        /// <summary>
        /// Returns a specific child accessibility object.
        /// </summary>
        /// <param name="index">The zero based index of the child contained in the AccessibilityObject. </param>
        /// <returns>A child AccessibilityObject.</returns>
        protected override AccessibleObject GetAccessibleChild(int index)
        {
            // The editor is the only accessible child, matching AccessibleChildCount of 1; any
            // other index gives null.
            if (index == 0)
            {
                // Attached tools expose the editor under the parent tool's accessibility object.
                // The cached child is rebuilt whenever that parent changes, so it never points to
                // a stale parent.
                ToolBase owner = this.AttachedParentTool ?? this;
                if (this.editorAccessibleObject == null ||
                    this.editorAccessibleObject.Parent != owner.AccessibilityObject)
                    this.editorAccessibleObject = this.Editor.CreateAccessibilityInstance(owner.AccessibilityObject, this.ToolbarsManagerInControl.EmbeddableEditorOwner, owner);

                return this.editorAccessibleObject;
            }
            return null;
        }
        #endregion // GetAccessibleChild

        #region GetObjectData

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            

			// CharacterCasing
			//
            if (this.ShouldSerializeCharacterCasing())
				Utils.SerializeProperty(info, "CharacterCasing", this.CharacterCasing);
            
			// EditAppearance
			//
            if ( this.ShouldSerializeEditAppearance() )
				Utils.SerializeProperty(info, "EditAppearance", this.ExtraSharedProps.editAppearanceHolder);

			// Locked
			//
            if (this.ShouldSerializeLocked())
				Utils.SerializeProperty(info, "Locked", this.Locked);

            // MaxLength
            //
            if (this.ShouldSerializeMaxLength())
                Utils.SerializeProperty(info, "MaxLength", this.MaxLength);

			// PasswordChar
			//
			if ( this.ShouldSerializePasswordChar() )
				Utils.SerializeProperty(info, "PasswordChar", this.PasswordChar);

			// Text
			//
			if ( this.ShouldSerializeText() )
				Utils.SerializeProperty(info, "Text", this.Text);

			// VerticalDisplayStyle
			//
			if ( this.ShouldSerializeVerticalDisplayStyle() )
				Utils.SerializeProperty(info, "VerticalDisplayStyle", this.VerticalDisplayStyle);
        }
        #endregion // GetObjectData;

        #region GetToolbarUIElement

		/// <summary>
		/// Called when a tool is being attached to an element from the tool's GetToolbarUIElementType.
		/// </summary>
		/// <param name="tool">Reference to the tool</param>
		/// <param name="parentElement">The parent that will hold this element</param>
		/// <param name="previousElement">Previous element that this element can optionally reuse instead of creating a new object.</param>
        /// <param name="drawAsActive">True if the tool is to be drawn as moused over tool.</param>
        /// <param name="drawAsPressed">True if the tool is to be drawn as pressed.</param>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			// get the parent toolbar
			//
			UltraToolbar toolbar = this.OwningToolbar;

			// throw an exception if the toolbar is null
			//
			if ( toolbar == null )
				throw new InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_1"));

			TextBoxToolUIElement element = null;

			// see if the previous element can be reused
			//
			if ( null != previousElement && null != previousElement.GetType() && previousElement.GetType() == typeof(TextBoxToolUIElement) )
				element = previousElement as TextBoxToolUIElement;

			// if the element isn't reusable create a new one
			//
			if ( null == element || element.Parent != parentElement )
				element = new TextBoxToolUIElement( parentElement, tool );

			// otherwise just initialize the stock element
			//
			else
				element.InitializeElement ( tool ); 
				

			// return the element
			//
			return element;
		}

		/// <summary>
		/// Called to get the UIElement type used when rendering this tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the GetToolbarUIElement method that has no optimization parameter. Classes that wish to support getting elements from the previous element should override the GetToolbarUIElement with the four parameters. This method will then get called from inside that method but if the previous element can be reused it will not be called.</p>
		/// </remarks>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof( TextBoxToolUIElement );
		}

        #endregion GetToolbarUIElement

		#region GetVerticalToolbarUIElement

		/// <summary>
		/// Called when a tool is being attached to an element from the tool's GetVerticalToolbarUIElement.
		/// </summary>
		/// <param name="tool">Reference to the tool</param>
		/// <param name="parentElement">The parent that will hold this element</param>
		/// <param name="previousElement">Previous element that this element can optionally reuse instead of creating a new object.</param>
        /// <param name="drawAsActive">True if the tool is to be drawn as moused over tool.</param>
        /// <param name="drawAsPressed">True if the tool is to be drawn as pressed.</param>
		protected override UIElement GetVerticalToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			// get the parent toolbar
			//
			UltraToolbar toolbar = this.OwningToolbar;

			// throw an exception if the toolbar is null
			//
			if ( toolbar == null )
				throw new InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_1"));

            // Vertically the tool is drawn as a button, so only a ButtonToolUIElement child of the
            // same parent can be reused.
            ButtonToolUIElement element = previousElement as ButtonToolUIElement;

			// if the element isn't reusable create a new one
			//
			if ( null == element || element.Parent != parentElement )
				element = new ButtonToolUIElement( parentElement, tool, UIElementButtonType.Default  );

			// otherwise just initialize the stock element
			//
			else
			{
				// if its mouse down and over set the drawAsPressed flag
				//
				if ( element.IsMouseDownAndOver )
					drawAsPressed = true;

				element.InitializeElement ( tool ); 
			}

			// clear the image so we will be sure to see it
			//
			element.Image = null;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

			Image image = null;

			// resolve the appearance so we can get to the image
			//
			this.ResolveAppearance(ref appearance, ref flags, drawAsActive, drawAsPressed);

			// if we got one use it
			//
			if ( null != appearance.Image )
                image = appearance.GetImage( this.ImageList );

            // if we don't have an image, show the default one
            //
            if ( null == image )
                image = this.DefaultImage;
			
            // if we did find an image then initialize the stock element's image properties
            //
            if (null != image)
            {
                element.Image = image;

                element.ImagePadding = new Size(ToolBase.DEFAULT_IMAGE_PADDING, ToolBase.DEFAULT_IMAGE_PADDING);

                element.ScaledImageSize = this.ToolbarsManagerInControl.ImageSizeToolbarResolved;

                // Images are scaled only when the manager decides their size differs from the
                // resolved toolbar image size.
                element.ScaleImage = this.ToolbarsManager.ShouldScaleImage(image.Size, element.ScaledImageSize) ? ScaleImage.Always : ScaleImage.Never;

                element.ReserveShadowSpace = true;

                element.ImageAndTextElement.ImageElement.ColorMaps = this.GetColorRemapTable(appearance.Image, true);
            }

			return element;
		}

		/// <summary>
		/// Called to get the UIElement type used when rendering this tool when orientated vertically.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the GetToolbarUIElement method that has no optimization parameter. Classes that wish to support getting elements from the previous element should override the GetToolbarUIElement with the four parameters. This method will then get called from inside that method but if the previous element can be reused it will not be called.</p>
		/// </remarks>
		protected internal override Type GetVerticalToolbarUIElementType()
		{
			return typeof( ButtonToolUIElement );
		}

		#endregion GetVerticalToolbarUIElement

        #region Initialize

		/// <summary>
		/// Called after the tool has been added to a tools collection.
		/// </summary>
        /// <param name="parentCollection">The collection the tool will be added to.</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			// The base initialization must run first so the tool has its manager and shared props
			// before the parked values are copied into them.
			base.Initialize( parentCollection );

            // Copy over any properties that preceded the ToolbarsManager
            //
            if (null != this.serializedProps)
            {
                // Fields are assigned directly rather than through the properties, so no change
                // notification, VerifyCanBeModified check or ToolValueChanged event fires while a
                // loaded tool is being set up.
                this.ExtraSharedProps.characterCasing   = this.serializedProps.characterCasing;
                this.ExtraSharedProps.editAppearanceHolder = this.serializedProps.editAppearanceHolder;
				this.ExtraSharedProps.locked			= this.serializedProps.locked;
                this.ExtraSharedProps.maxLength         = this.serializedProps.maxLength;
                this.ExtraSharedProps.passwordChar      = this.serializedProps.passwordChar;
                this.ExtraSharedProps.text              = this.serializedProps.text;
                this.ExtraSharedProps.verticalDisplayStyle = this.serializedProps.verticalDisplayStyle;

                // hook up the subobject to this tool
                //
                if ( null != this.ExtraSharedProps.editAppearanceHolder )
                    this.ExtraSharedProps.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                // Clearing the holder makes the copy happen only once; a later Initialize will not
                // overwrite values changed since loading.
                this.serializedProps = null;
            }

            // if we have an editor appearance holder set its collection now
            //
            if ( null != this.ToolbarsManager && null != this.ExtraSharedProps.editAppearanceHolder )
            {
                // get the appearance collection
                //
                this.ExtraSharedProps.editAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
            }
		}

        #endregion Initialize

        #region InitializeFrom

		/// <summary>
		/// Called when an instance of the same derived type has to initialize its members from another instance.
		/// </summary>
		/// <param name="sourceTool">The tool that contains the members that should be copied to this instance.</param>
		/// <param name="cloneNewInstance">True if the properties of the tool should not be cloned, or false if they should.</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// Per the parameter docs, false means the new tool gets copies of the source's values;
			// the edit appearance holder is cloned so the two tools do not share one holder
			// instance.
			if ( false == cloneNewInstance )
			{
				// clone the appearances
                //
				if ( null != ((TextBoxTool)sourceTool).ExtraSharedProps.editAppearanceHolder )
					this.ExtraSharedProps.editAppearanceHolder = ((TextBoxTool)sourceTool).ExtraSharedProps.editAppearanceHolder.Clone();

                // copy over the remaining properties
				//
                this.ExtraSharedProps.characterCasing = ((TextBoxTool)sourceTool).ExtraSharedProps.CharacterCasing;
                // Direct field writes avoid notifications and the ToolValueChanged event while the
                // clone is being built.
                this.ExtraSharedProps.passwordChar    = ((TextBoxTool)sourceTool).ExtraSharedProps.PasswordChar;
                this.ExtraSharedProps.text            = ((TextBoxTool)sourceTool).ExtraSharedProps.Text;
				this.ExtraSharedProps.locked		  = ((TextBoxTool)sourceTool).ExtraSharedProps.Locked;
                this.ExtraSharedProps.maxLength       = ((TextBoxTool)sourceTool).ExtraSharedProps.MaxLength;
                this.ExtraSharedProps.verticalDisplayStyle  = ((TextBoxTool)sourceTool).ExtraSharedProps.VerticalDisplayStyle;
			}
		}

        #endregion InitializeFrom

        #region MinimumSize

		/// <summary>
		/// Returns minimum size for the tool which is based on the font set in the toolbar and the tool's padding properties.
		/// </summary>
        [Browsable( false )] 
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]  
       public override System.Drawing.Size MinimumSize
		{
			get
			{
				// Vertical placement uses button sizing, matching
				// CalculateLogicalSizeOfToolInstance.
				if ( this.IsVertical )
					return this.CalculateLogicalSizeOfToolInstanceAsButton();

				// if the tool is on a toolbar and doesn't display text use the base minimum size
				// 
				if ( this.OwnerIsToolbar && null != this.OwningToolbar && ! this.InstanceDisplaysText )
					return base.MinimumSize;

                AppearanceData appearanceData = new AppearanceData();

                AppearancePropFlags requestedProps = AppearancePropFlags.FontDataName | AppearancePropFlags.FontSize 
                    | AppearancePropFlags.TextHAlignAsString
                    | AppearancePropFlags.TextVAlignAsString | AppearancePropFlags.TextTrimming
                    | AppearancePropFlags.TextOrientation;

                this.ResolveAppearance( true, ref appearanceData, ref requestedProps, this.DrawAsActive, this.IsPressed );

                Size size = Size.Empty;
                Size textSize;

                string caption = this.CaptionResolved;

                // Unlike the layout size, this ignores InstanceDisplaysText once past the toolbar
                // check, so on a menu the caption width always counts.
                if ( caption != null && caption.Length > 0)
                {
                    textSize = this.ToolbarsManager.MeasureString( appearanceData, null, caption );
                }
                else
                {
                    textSize = this.ToolbarsManager.MeasureString( appearanceData, null, "Wy" );
                    textSize.Width = 0;
                }


                // Minimum width is the caption width plus label padding plus 10. For example, a
                // caption 40 wide with padding 4 gives 54; with no caption and padding 4 it gives
                // 14, which the cap below raises to 16.
                size.Width += textSize.Width + this.ToolbarsManager.Metrics.EditorLabelPadding;

                size.Width += 10;

                size.Height = textSize.Height;

                // Cap the min width 
                size.Width = Math.Max( size.Width, MINIMUM_TEXTBOX_WIDTH );

                return size;
            }
		}

        #endregion MinimumSize

        #region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object property has changed to notify the object.
		/// </summary>
		/// <param name="propChange">Contains information about what has changed.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Changes raised by the edit appearance are reported as EditAppearance changes; all
			// others go to the base handling.
			if ( this.HasEditAppearance && propChange.Source == this.ExtraSharedProps.editAppearanceHolder.RootAppearance )
				this.NotifyPropChange ( PropertyIds.EditAppearance, propChange );
			else
				base.OnSubObjectPropChanged (propChange);
		}

        #endregion OnSubObjectPropChanged
    
        #region ResolveAppearancePhase

		/// <summary>
		/// Resolves the appearance.
		/// </summary>
		/// <param name="phase">The resolve phase.</param>
		/// <param name="manager">The UltraToolbarsManager owning this instance of this tool.</param>
		/// <param name="menuSettings">The menu settings for the instance of the tool.</param>
		/// <param name="toolbarSettings">The toolbar settings for the instance of the tool.</param>
		/// <param name="appearance">Details about the fonts, colors etc. of this instance.</param>
		/// <param name="requestedProps">The properties being requested.</param>
		/// <param name="editArea">A flag indicating whether the appearance to be resolved is for the edit area.</param>
		/// <param name="drawAsActive">Indicates whether the tool is being drawn as moused over tool</param>
		/// <param name="drawAsPressed">Indicates whether the tool is being drawn as pressed</param>
        /// <param name="largeImages">A flag indicating whether small images should be used or large images</param>
		protected override void ResolveAppearancePhase( ToolBase.AppearanceResolutionPhase phase, UltraToolbarsManager manager, MenuSettings menuSettings, ToolbarSettings toolbarSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool editArea, bool drawAsActive, bool drawAsPressed, bool largeImages )
		{
			// process the Final phase, which resolves from the manager settings
			//
			if ( ToolBase.AppearanceResolutionPhase.Final == phase )
			{
			    // The edit appearance and image stripping apply only in the horizontal layout;
			    // vertically the tool is drawn as a button and uses the tool appearance.
			    if ( this.IsVertical == false )
                {
                    // now do the edit area
                    //
                    if ( editArea )
                    {
                        // merge in the edit appearance if one has been set
                        //
                        if ( this.HasEditAppearance )
                            this.EditAppearance.MergeData ( ref appearance, ref requestedProps );

                        // strip off assigned bitmap because we only want a custom bitmap to apply when the tool instance itself
                        // is being drawn
                        //
                        requestedProps &= (~AppearancePropFlags.Image);
                    }
				}
			}

			// call the base
			//
			base.ResolveAppearancePhase( phase, manager, menuSettings, toolbarSettings, ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );
		}

		#endregion ResolveAppearancePhase

        #region ShouldSerializeWidthProperties

		/// <summary>
		/// Returns true if Width, MinWidth and MaxWidth should be serialized.
		/// </summary>
        protected internal override bool ShouldSerializeWidthProperties
		{
			get
			{
				return true;
			}
		}

		#endregion ShouldSerializeWidthProperties
 
        #region ExtraSharedPropsCount

		/// <summary>
		/// Returns the number of extra tool instances.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]  
		protected override int ExtraSharedPropsCount 
		{
			get
			{
				// Reserves one more slot for TextBoxToolExtraSharedProps; subclasses must add
				// theirs after this so the index used by ExtraSharedProps stays
				// base.ExtraSharedPropsCount.
				return base.ExtraSharedPropsCount + 1;
			}
		}

		#endregion ExtraSharedPropsCount 

        #endregion Base Class Overrides

        #region Private/Internal Properties

        #region ExtraSharedProps

        /// <summary>
        /// Returns the shared props used by all TextBoxTools.
        /// </summary>
        private TextBoxToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                // The extra shared props live in the slot right after the base class's slots
                // (index = base count), which is why ExtraSharedPropsCount adds one. They are
                // owned by the root tool when there is one, so every instance sharing these
                // SharedProps reads and writes the same object. Creating them lazily here means
                // the first access from any instance sets up the slot.
                if ( null == this.GetExtraSharedProps(base.ExtraSharedPropsCount)	)
					this.SetExtraSharedProps( new TextBoxToolExtraSharedProps( (null != this.SharedProps.RootTool) ? this.SharedProps.RootTool as TextBoxTool : this ), base.ExtraSharedPropsCount );
    
                return (TextBoxToolExtraSharedProps)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
            }
        }
        #endregion ExtraSharedProps

        #endregion Private/Internal Properties

        #region Private/Internal Variables

        internal static readonly int DEFAULT_TEXTBOX_WIDTH = 90;
        internal static readonly int MINIMUM_TEXTBOX_WIDTH = 16;

        private AccessibleObject editorAccessibleObject;

        private TextBoxToolExtraSharedProps serializedProps = null;

        #endregion Private/Internal Variables

        #region Nested Classes

        #region TextBoxToolConverter
        /// <summary>
        /// Converter for the TextBoxTool.
        /// </summary>
        /// <seealso cref="TextBoxTool"/>
        public class TextBoxToolConverter : ExpandableObjectConverter 
        {
            #region CanConvertTo

            /// <summary>
            /// Returns whether the converter can convert the object to the specified type
            /// </summary>
            /// <param name="context">A ITypeDescriptorContext that provides a format context. </param>
            /// <param name="destinationType">A Type that represents the type you want to convert to. </param>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            #endregion // CanConvertTo

            #region ConvertTo

            /// <summary>
            /// Converts the value to the specified type.
            /// </summary>
            /// <param name="context">A ITypeDescriptorContext that provides a format context. </param>
            /// <param name="culture">A CultureInfo. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed </param>
            /// <param name="value">The Object to convert.</param>
            /// <param name="destinationType">The Type to convert the value parameter to.</param>
            /// <returns>An Object that represents the converted value. </returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
            {
                if (destinationType == typeof(InstanceDescriptor)) 
                {
                    Type   type = typeof(TextBoxTool);
					ConstructorInfo   cInfo = type.GetConstructor( new Type[] {typeof(string)} );
                    TextBoxTool tool = (TextBoxTool)value;
					// Design-time code is generated as a call to the single string-key
					// constructor; the remaining properties are serialized separately as members.
					return new InstanceDescriptor(cInfo, new object[] {tool.Key}, false);
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            #endregion // ConvertTo
        }
        #endregion // TextBoxToolConverter

        #region TextBoxToolExtraSharedProps
        private class TextBoxToolExtraSharedProps : SubObjectBase
        {
            #region Constructor

            internal TextBoxToolExtraSharedProps( TextBoxTool owningTool )
            {
                this.owningTool = owningTool;
            }

            #endregion Constructor

            #region Private/Internal Variables

            private TextBoxTool owningTool = null;

            // text box appearance props
            //
            internal System.Windows.Forms.CharacterCasing characterCasing = CharacterCasing.Normal;
            internal AppearanceHolder editAppearanceHolder = null;
            internal string passwordChar = string.Empty;
            internal string text = string.Empty;
			internal bool	locked = false;
            internal int maxLength = 0;
            internal VerticalDisplayStyle verticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;

            private object editorContext = null;

            #endregion Private/Internal Variables

            #region Internal Properties

            #region CharacterCasing

            internal CharacterCasing CharacterCasing
            {
                get
                {
                    return this.characterCasing;
                }
                set
                {
                    if ( value != this.characterCasing )
                    {
						// Modification checks run only when the value changes, so assigning the
						// same value is allowed even when modification is not.
						this.owningTool.VerifyCanBeModified();

                        // The value is checked before it is stored, so an undefined enum value
                        // throws and the old value stays.
                        if ( ! Enum.IsDefined(typeof(System.Windows.Forms.CharacterCasing), value) )
                            throw new InvalidEnumArgumentException( Shared.SR.GetString("LE_V2_Exception_115") );

                        this.characterCasing = value;
                        this.owningTool.CallNotifyPropChange( PropertyIds.CharacterCasing );
                    }
                }
            }

            #endregion CharacterCasing

            #region EditAppearance

            internal AppearanceBase EditAppearance 
            {
				get 
				{ 
                    // create the instance if necessary
                    //
                    if ( null == this.editAppearanceHolder )
					{
						this.editAppearanceHolder = new AppearanceHolder();

						// The holder's change events are routed through this sub-object so edits
						// to the appearance propagate as property changes.
						this.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(base.SubObjectPropChangeHandler);
					}

                    // get the appearance collection
                    //
                    if ( this.owningTool.ToolbarsManager != null )
                        this.editAppearanceHolder.Collection = this.owningTool.ToolbarsManager.Appearances;

                    // return the appearance
                    //
					return this.editAppearanceHolder.Appearance; 
				}
                set
                {
                    // Assigning is skipped only when the holder already has this same appearance,
                    // so a first assignment always notifies.
                    if ( this.editAppearanceHolder == null || !this.editAppearanceHolder.HasAppearance || value != this.editAppearanceHolder.Appearance )
                    {
                        // create the instance if necessary
                        //
                        if ( null == this.editAppearanceHolder )
						{
							this.editAppearanceHolder = new AppearanceHolder();

							this.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(base.SubObjectPropChangeHandler);
						}

                        // get the appearance collection
                        //
                        if ( this.owningTool.ToolbarsManager != null )
                            this.editAppearanceHolder.Collection = this.owningTool.ToolbarsManager.Appearances;

                        // set the new value
                        //
                        this.editAppearanceHolder.Appearance = value;
                        this.owningTool.CallNotifyPropChange( PropertyIds.EditAppearance );
                    }
                }
            }

            internal bool HasEditAppearance
            {
                get
                {
                    return null != editAppearanceHolder && this.editAppearanceHolder.HasAppearance;
                }
            }

            internal bool ShouldSerializeEditAppearance()
            {
                // Requires an appearance first, so a holder that exists but is empty is never
                // serialized.
                return HasEditAppearance && this.editAppearanceHolder.ShouldSerialize();
            }

            internal void ResetEditAppearance()
            {
                // Resetting an empty appearance does nothing and does not notify.
                if ( HasEditAppearance )
                {
                    this.editAppearanceHolder.Reset();
                    this.owningTool.CallNotifyPropChange( PropertyIds.EditAppearance );
                }
            }
            #endregion EditAppearance

            #region EditorContext - internal

            internal object EditorContext
            {
                get
                {
                    return this.editorContext;
                }
                set
                {
                    this.editorContext = value;
                }
            }

            #endregion EditorContext - internal

			#region Locked
		
			
			internal bool Locked
			{
				get
				{
					return this.locked;
				}
				set
				{
					if ( value != this.locked )
					{
						this.owningTool.VerifyCanBeModified();

						this.locked = value;
						this.owningTool.CallNotifyPropChange ( PropertyIds.Locked );
					}
				}
			} 
			
			#endregion Locked

            #region MaxLength

            internal int MaxLength
            {
                get
                {
                    return this.maxLength;
                }
                set
                {
                    // MaxLength does not call VerifyCanBeModified and does not check the value's
                    // range, so negative values are stored as given.
                    if ( value != this.maxLength )
                    {
                        this.maxLength = value;
                        this.owningTool.CallNotifyPropChange( PropertyIds.MaxLength );
                    }
                }
            }


            #endregion MaxLength

			#region PasswordChar

			internal string PasswordChar
			{
				get
				{
					return this.passwordChar;
				}
				set
				{
					// Null and empty are both accepted as no masking; longer strings throw before
					// anything changes.
					if ( null != value &&
						value != string.Empty &&
						value.Length > 1 )
						throw new ArgumentException( Shared.SR.GetString("LE_V2_Exception_111") );

                    if ( this.passwordChar != value )
                    {
						this.owningTool.VerifyCanBeModified();

                        this.passwordChar = value;
                        this.owningTool.CallNotifyPropChange ( PropertyIds.PasswordChar );
                    }
				}
			}

			#endregion PasswordChar

            #region Text

            internal string Text
            {
				get
				{
					return this.text;
				}
            }

            internal void SetText( string value, TextBoxTool tool )
            {
                if ( this.text != value )
                {
					// The event is raised with the calling instance, not the owning root, so
					// handlers see which instance changed. Nothing is raised when the text is
					// unchanged.
					this.owningTool.VerifyCanBeModified();

                    this.text = value;
                    this.owningTool.CallNotifyPropChange ( PropertyIds.Text );

                    // send a ToolValueChangedEvent
                    //
                    if ( this.owningTool.ToolbarsManager != null )
                        this.owningTool.ToolbarsManager.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(tool) );

                }
            }

            #endregion Text

			#region VerticalDisplayStyle

			internal VerticalDisplayStyle VerticalDisplayStyle
			{
				get
				{
					return this.verticalDisplayStyle;
				}
				set
				{
					if ( value != this.verticalDisplayStyle )
					{
						this.owningTool.VerifyCanBeModified();

						// The modification check runs before range validation, so both must pass
						// before the value is stored.
						if ( ! Enum.IsDefined(typeof(VerticalDisplayStyle), value) )
							throw new InvalidEnumArgumentException( Shared.SR.GetString("LE_V2_Exception_51") );

						this.verticalDisplayStyle = value;
						this.owningTool.CallNotifyPropChange( PropertyIds.VerticalDisplayStyle );
					}
				}
			}
			#endregion VerticalDisplayStyle

			#endregion Internal Properties
		}

		#endregion TextBoxToolExtraSharedProps
		
		#endregion Nested Classes
	}
}
