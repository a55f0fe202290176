using System;
using System.IO;
using Infragistics.Shared;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Diagnostics;

namespace Infragistics.Win.Misc.CommonControls.Design
{
	#region AnimationControlDesigner
	/// <summary>
	/// Defines the design-time behavior of the <see cref="AnimationControl"/>.
	/// </summary>
	/// <remarks>
    /// <para class="body">The <b>AnimationControlDesigner</b> enhances the default design-time behavior of the <see cref="AnimationControl"/>. 
    /// The following describes enhancements to the design-time behavior of the <b>AnimationControl</b>.</para>
    /// <ul>
    /// <li>Animation State Indicator -- The designer paints an indicator on the control's surface to display the playing state of the 
    /// <b>AnimationControl</b>.
    /// <p class="body">When the <see cref="AnimationControl.IsPlaying"/> property is set to false, the designer paints an image  
    /// on the control's surface. The image indicates that the control will not play the AVI clip.</p>
    /// </li>
    /// </ul>
	/// <p class="body">To override the default designer behavior, derive a new class from the <b>AnimationControlDesigner</b> class.</p>
	/// <p class="body">Properties, events and methods that modify the runtime state of the object are shadowed to preserve runtime behavior.</p> 
	/// </remarks>
	public class AnimationControlDesigner : UltraControlDesigner
	{
		#region Private Vars

		/// <summary>
		/// Created lazily by PlayAnimationVerb and reused, so the same instance is the one found in
		/// Verbs and the one checked in OnAnimationStateChanged.
		/// </summary>
		private DesignerVerb playAnimationVerb = null;
		/// <summary>
		/// Shared by every designer instance; loaded once in the type initializer and may stay null
		/// if the resource does not load as a Bitmap.
		/// </summary>
		private static Bitmap animationImage = null;

		#endregion //Private Vars

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="AnimationControlDesigner"/> class.
		/// </summary>
		public AnimationControlDesigner()
		{
		}
		#endregion // Constructor

		#region Type Initializer

		static AnimationControlDesigner()
		{
			Type type = typeof( AnimationControl );
			Assembly assembly = type.Module.Assembly;
			// The resource name is resolved relative to the namespace of AnimationControl, so the
			// bitmap must be embedded beside that type.
			Stream stream = assembly.GetManifestResourceStream( type, "AnimationControl.bmp" );
			animationImage = Image.FromStream( stream ) as Bitmap;
			if ( animationImage != null )
			{
				// With no argument the bottom-left pixel's colour becomes transparent, so the
				// bitmap's background must use that colour.
				animationImage.MakeTransparent( );
			}
		}

		#endregion //Type Initializer

		#region Properties

		#region AnimationControl

		private AnimationControl AnimationControl
		{
			get 
			{ 
				return this.Control as AnimationControl; 
			}
		}

		#endregion // AnimationControl

		#region PlayAnimationVerb

		private DesignerVerb PlayAnimationVerb
		{
			get
			{
				if ( this.playAnimationVerb == null )
				{
					this.playAnimationVerb = new DesignerVerb( SR.GetString( "AnimationControlDesignerVerbPlay" ) , new EventHandler( OnPlayAnimation ) );
				}

				return this.playAnimationVerb;
			}
		}

		#endregion // PlayAnimationVerb

		#region AutoPlay

		private bool AutoPlay
		{
			get
			{
				// The value lives in the designer's shadow store, not on the control, so playback
				// never starts by itself while designing; the cast fails if no value was ever
				// stored.
				return (bool)this.ShadowProperties[ "AutoPlay" ];
			}
			set
			{
				this.ShadowProperties[ "AutoPlay" ] = value;
			}
		}

		#endregion // AutoPlay

		#endregion // Properties

		#region Base Class Overrides

		#region OnPaintAdornments

		/// <summary>
		/// Paints the adornments for the designer.
		/// </summary>
		/// <param name="pe">The <see cref="PaintEventArgs"/>.</param>
		protected override void OnPaintAdornments( PaintEventArgs pe )
		{
			base.OnPaintAdornments( pe );


			// The marker is drawn only while the control neither plays nor has a clip open, and
			// never if the bitmap failed to load.
			if ( this.AnimationControl != null && !this.AnimationControl.IsPlaying && !this.AnimationControl.IsOpen && animationImage != null )
			{					
				// Get the center of the control rectangle
				Rectangle rectImage = new Rectangle( Point.Empty, animationImage.Size );
				Rectangle rect = this.Control.DisplayRectangle;

				// Centers the bitmap inside the display rectangle; DrawImageUnscaled below keeps
				// its natural size, so a control smaller than the image clips it.
				DrawUtility.AdjustHAlign( HAlign.Center, ref rectImage, rect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref rectImage, rect );

				pe.Graphics.DrawImageUnscaled( animationImage, rectImage );
			}
		}

		#endregion //OnPaintAdornments

		#region WndProc

		/// <summary>
		/// Handles a Windows message.
		/// </summary>
		/// <param name="m">The <see cref="Message"/> to process.</param>
		protected override void WndProc( ref Message m )
		{
			// Answering every hit test with 1 (client area) keeps the control's own nonclient
			// handling out of the designer's mouse logic.
			if ( m.Msg == (int)Win32.Msgs.WM_NCHITTEST )
			{
				m.Result = new IntPtr( 1 );

				return;
			}

			base.WndProc( ref m );
		}

		#endregion //WndProc

		#region PreFilterProperties

		/// <summary>
		/// Allows a designer to filter the set of <b>AnimationControl</b> properties 
		/// the component it is designing will expose through the <see cref="TypeDescriptor"/> object.
		/// </summary>
		/// <param name="properties">An <see cref="IDictionary"/> containing the properties for the class of the component. </param>
		/// <exception cref="ArgumentNullException"><paramref name="properties"/> is null</exception>
		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties); 

			// Must run after the base filter so the descriptor being replaced is the final one;
			// throws if the control exposes no AutoPlay property.
			AddShadowedProperty( properties, "AutoPlay" );
			
		}
		#endregion // PreFilterProperties

		#region Initialize
		/// <summary>
		/// Initializes the designer with the specified component. 
		/// </summary>
		/// <param name="component">The <see cref="System.ComponentModel.IComponent"/> to associate the designer with. </param>
		/// <exception cref="ArgumentNullException"><paramref name="component"/> is null</exception>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			if ( this.AnimationControl != null )
			{
				this.AnimationControl.StateChanged += new EventHandler(this.OnAnimationStateChanged);
				// Both handlers are attached only when the component is an AnimationControl,
				// matching the guarded removal in Dispose.
				this.Control.SizeChanged += new EventHandler(this.OnControlSizeChanged);
			}
		}

		#endregion // Initialize

		#region Dispose

		/// <summary>
		/// Releases all resources used by the <see cref="AnimationControl"/>.
		/// <seealso cref="IDisposable"/>
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if ( this.AnimationControl != null )
			{
				this.AnimationControl.StateChanged -= new EventHandler(this.OnAnimationStateChanged);
				this.Control.SizeChanged -= new EventHandler(this.OnControlSizeChanged);
			}

			base.Dispose (disposing);
		}

		#endregion // Dispose

		#region Verbs

		/// <summary>
		/// Gets the designer action items as designer verbs to be used by VS.NET.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get 
			{
				DesignerVerbCollection verbs = base.Verbs;

				// The base collection may be handed back on each call, so the verb is added only
				// once to avoid duplicates.
				if ( verbs.Contains( this.PlayAnimationVerb ) == false )
					verbs.Add( this.PlayAnimationVerb );

				return verbs; 
			}
		}

		#endregion // Verbs

		#endregion // Base Class Overrides

		#region Methods

		private void AddShadowedProperty(IDictionary properties, string name)
		{
			PropertyDescriptor currentProp = (PropertyDescriptor)properties[name];

			AttributeCollection attribs = currentProp.Attributes;
			Attribute[] propAttributes = new Attribute[attribs.Count];
			attribs.CopyTo( propAttributes, 0 );
			// Rebinding the descriptor to this designer type makes the property grid read and
			// write the designer's AutoPlay property with the original attributes kept.
			properties[ name ] = TypeDescriptor.CreateProperty( typeof(AnimationControlDesigner), currentProp, propAttributes );
		}

		#endregion // Methods

		#region Event Handlers
		
		#region OnAnimationStateChanged

		private void OnAnimationStateChanged( object sender, EventArgs e )
		{
			if ( this.AnimationControl == null )
				return;

			// The verb is always created by PlayAnimationVerb, so the cast to MenuCommand is
			// expected to succeed.
			MenuCommand playCommand = this.PlayAnimationVerb;

			if ( this.AnimationControl.IsPlaying )
			{
				Debug.Assert( playCommand != null, "playCommand is null!");
				// The check mark on the verb mirrors the current playing state, so the same verb
				// reads as start or stop.
				playCommand.Checked = true;
			}
			else
			{
				Debug.Assert( playCommand != null, "playCommand is null!");
				playCommand.Checked = false;
			}
		}

		#endregion //OnAnimationStateChanged

		#region OnPlayAnimation

		private void OnPlayAnimation( object sender, EventArgs e )
		{
			if ( this.AnimationControl == null )
				return;

			// One verb toggles playback: stops a playing clip, otherwise starts one.
			if ( this.AnimationControl.IsPlaying )
			{
				this.AnimationControl.Stop();
			}
			else
			{
				this.AnimationControl.Play();
			}
		}

		#endregion //OnPlayAnimation

		#region OnControlSizeChanged

		private void OnControlSizeChanged( object sender, EventArgs e )
		{
			ISelectionService selectionService = this.GetService( typeof( ISelectionService ) ) as ISelectionService;

			if ( selectionService == null )
				return;

			ICollection selectedComponents = selectionService.GetSelectedComponents( );
			if ( selectedComponents == null || selectedComponents.Count == 0 )
				return;

			// If a control is both the target of the SelectionService 
			// and it also has focus, resizing the control will force 
			// the grab handles to resize. This is ok in VS.Net 2003 because the 
			// SelectionService is always null so we do not take the 
			// special case code path below.  But VS.Net 2005 BETA (on an XP machine) 
			// does set the SelectionService to NON NULL on UserControls.  Below, 
			// we are doing the trick of deselecting the control and reselecting it to 
			// force the designer surface to repaint the grab handles.  So far, this 
			// is the only way to fix this problem.  This code if for VS.NET 2005 BETA only.
			foreach (object o in selectedComponents)
			{
				if (o == this.Control)
				{
					// Clearing and then restoring the same selection forces the design surface to
					// redraw the grab handles at the new size.
					selectionService.SetSelectedComponents(new object[0], SelectionTypes.Replace);
					selectionService.SetSelectedComponents(selectedComponents, SelectionTypes.Replace);
					// One reselect is enough, even if the control were listed more than once.
					break;
				}
			}
		}

		#endregion //OnControlSizeChanged
		
		#endregion // Event Handlers
	}
	#endregion //AnimationControlDesigner	
	
}
