/*
 * Declares internal contracts for list-bound items and for activities edited through an embeddable
 * editor. The activity and owner interfaces refer to each other: an activity resolves its
 * appearance with an owner passed in as the info provider, and most of the owner's methods take
 * the activity they act on.
 */
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	#region IDataBoundItem

	internal interface IDataBoundItem
	{
		object ListObject { get; set; }

		int ListIndex { get; set; }

		bool DirtyItem(bool checkValidity);

		/// <summary>
		/// Returns object, so callers must cast the copy to the concrete item type.
		/// </summary>
		object CloneItem();
	}
	#endregion // IDataBoundItem

	#region IEditableActivity

	internal interface IEditableActivity
	{
		bool IsInEditMode { get; }

		ActivityTypeEnum ActivityType { get; }

		bool IsReadOnly { get; }

		/// <summary>
		/// Both arguments are passed by ref, so the caller's appearance data and requested-property
		/// flags can be changed in place.
		/// </summary>
		void ResolveAppearance(IEmbeddableEditorOwner infoProvider, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		UltraScheduleControlBase EditModeControl { get; set; }

		object EditorContext { get; set; }
	}
	#endregion // IEditableActivity

	#region IEmbeddableEditorOwner

	internal interface IEmbeddableEditorOwner
	{
		string GetActivityText(IEditableActivity activity);

		void ResolveEditAppearance(IEditableActivity activity, bool isInEditMode, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		bool ExitEditMode(bool applyChanges);

		void EnterEditModeOnActivity(IEditableActivity activity, EmbeddableUIElementBase embeddableElement);

		bool IsActivityMultiline(IEditableActivity activity);

		bool IsActivityInEditMode(IEditableActivity activity);

		EmbeddableEditorBase GetEditor(IEditableActivity activity);

		bool IsKeyMapped(Keys keyData);

		bool IsInEditMode { get; }

		bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, IEditableActivity activity);

		void OnActivityDoubleClick(IEditableActivity activity);

		bool WrapActivityText(IEditableActivity activity);
	}
	#endregion // IEmbeddableEditorOwner
}
