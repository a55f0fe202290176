/*
 * Adapts a schedule control to the embeddable editor owner contract. Most overrides cast the owner
 * context to IEditableActivity and answer from the activity or from the control's
 * IEmbeddableEditorOwner implementation. When the context is not an activity, they fall back to
 * empty text, no editor, read-only, single-line, no wrap and an unresolved appearance. The data
 * type is always string, the control is always the one given to the constructor, and a click never
 * enters edit mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraScheduleControlBaseEmbeddableEditorOwner

	/// <summary>
	/// The owner through which the editors of a schedule control (UltraDayView, UltraMonthViewSingle)
	/// show and edit activities: the owner context is the activity (IEditableActivity), and each
	/// question is handed on to the control's IEmbeddableEditorOwner implementation.
	/// </summary>
	internal class UltraScheduleControlBaseEmbeddableEditorOwner : EmbeddableEditorOwnerBase
	{
		private UltraScheduleControlBase control;

		internal UltraScheduleControlBaseEmbeddableEditorOwner( UltraScheduleControlBase control )
		{
			this.control = control;
		}

		/// <summary>
		/// The cast throws InvalidCastException if the control does not implement
		/// IEmbeddableEditorOwner; every delegating member goes through this property.
		/// </summary>
		private IEmbeddableEditorOwner EditorOwner { get { return (IEmbeddableEditorOwner)this.control; } }

		public override object GetValue( object ownerContext )
		{
			IEditableActivity activity = ownerContext as IEditableActivity;
			// The editor always sees the activity's text as a string, which GetDataType reports.
			return activity != null ? this.EditorOwner.GetActivityText( activity ) : string.Empty;
		}

		public override Type GetDataType( object ownerContext )
		{
			return typeof( string );
		}

		public override Control GetControl( object ownerContext )
		{
			return this.control;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			IEditableActivity activity = ownerContext as IEditableActivity;
			return activity != null ? this.EditorOwner.GetEditor( activity ) : null;
		}

		public override bool IsReadOnly( object ownerContext )
		{
			IEditableActivity activity = ownerContext as IEditableActivity;
			// A context that is not an activity counts as read-only, so editing needs an activity.
			return activity == null || activity.IsReadOnly;
		}

		public override bool IsMultiLine( object ownerContext )
		{
			IEditableActivity activity = ownerContext as IEditableActivity;
			// Both activity checks must pass: an activity that the control calls single-line is
			// not multiline.
			return activity != null && this.EditorOwner.IsActivityMultiline( activity );
		}

		public override bool WrapText( object ownerContext )
		{
			IEditableActivity activity = ownerContext as IEditableActivity;
			return activity != null && this.EditorOwner.WrapActivityText( activity );
		}

		public override bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			return this.EditorOwner.IsKeyMapped( keyData );
		}

		public override bool EnterEditModeOnClick( object ownerContext )
		{
			return false;
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			IEditableActivity activity = ownerContext as IEditableActivity;
			// Returning false leaves the requested appearance properties untouched for the caller
			// to resolve.
			if ( activity == null )
				return false;

			// The activity fills the requested properties, with the control passed in as the
			// editor owner.
			activity.ResolveAppearance( this.EditorOwner, ref appearance, ref requestedProps );
			return true;
		}

		public override bool OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, object ownerContext )
		{
			// Unlike the other members, this one hands a non-activity context on as null and lets
			// the control decide.
			return this.EditorOwner.OnEditorBeforeEnterEditMode( editor, ownerContext as IEditableActivity );
		}

		public override void OnEditorDoubleClick( EmbeddableEditorBase editor, object ownerContext )
		{
			IEditableActivity activity = ownerContext as IEditableActivity;
			if ( activity != null )
				this.EditorOwner.OnActivityDoubleClick( activity );
		}

		public override bool DesignMode
		{
			// Design mode only when the control is sited and its site reports design mode; an
			// unsited control is treated as running.
			get { return this.control.Site != null && this.control.Site.DesignMode; }
		}
	}

	#endregion // UltraScheduleControlBaseEmbeddableEditorOwner
}
