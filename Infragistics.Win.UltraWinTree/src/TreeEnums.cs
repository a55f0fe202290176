using System;

namespace Infragistics.Win.UltraWinTree
{
	// The tree's own enumerations, written from the members that the tree's files use.

	/// <summary>Identifies the events of the tree; LastEventId sizes the event manager's tables.</summary>
	public enum TreeEventIds
	{
		BeforeActivate, AfterActivate, BeforeDeactivate, AfterDeactivate,
		BeforeSelect, AfterSelect, BeforeExpand, AfterExpand, BeforeCollapse, AfterCollapse,
		BeforeCheck, AfterCheck, BeforeCheckStateChange, AfterCheckStateChange,
		BeforeCopy, AfterCopy, BeforeCut, AfterCut, BeforePaste, AfterPaste, PasteError,
		BeforeNodesDeleted, SelectionDragStart, Scroll, MouseEnterElement, MouseLeaveElement,
		LastEventId
	}

	/// <summary>Groups of tree events that are enabled or disabled together.</summary>
	public enum EventGroups { AllEvents, BeforeEvents, AfterEvents }

	/// <summary>Where a node is placed relative to another node.</summary>
	public enum NodePosition { First, Last, Next, Previous }

	/// <summary>States of the tree that key action mappings require or disallow.</summary>
	[Flags]
	public enum UltraTreeState : long
	{
		ActiveNode = 1, IsInEditMode = 2, ActiveNodeExpanded = 4, ActiveNodeHasChildren = 8,
		ActiveNodeIsCheckBox = 16, ActiveNodeIsOptionButton = 32
	}

	/// <summary>The actions a key can be mapped to.</summary>
	public enum UltraTreeAction
	{
		NextNode, PrevNode, FirstNode, LastNode, PageUp, PageDown,
		NextNodeNoSelect, PrevNodeNoSelect, FirstNodeNoSelect, LastNodeNoSelect, PageUpNoSelect, PageDownNoSelect,
		ExpandNode, ExpandAllNode, CollapseNode, EnterEditMode, ExitEditMode, ExitEditModeAndSave,
		DeleteNodes, ToggleCheckbox, CheckOptionButton, ClearAllSelectedNodes, SelectActiveNode,
		Cut, Copy, Paste
	}

	/// <summary>How the nodes of a collection are sorted.</summary>
	public enum SortType { Default, None, Ascending, Descending }

	/// <summary>What a node shows in front of its text.</summary>
	public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton }

	/// <summary>Whether a node shows a tool tip with its full text.</summary>
	public enum TipStyleNode { Default, Show, Hide }

	/// <summary>When a node shows its expansion indicator.</summary>
	public enum ShowExpansionIndicator { Default, Always, Never, CheckOnDisplay, CheckOnExpand }

	/// <summary>When the buttons of a node's editor are shown.</summary>
	public enum ShowEditorButtons { Default, Always, Active, HotTracked, ActiveAndHotTracked, LabelEditOnly }

	/// <summary>How nodes are selected.</summary>
	public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }

	/// <summary>What a double click on a node does.</summary>
	public enum NodeDoubleClickAction { Default, None, ToggleExpansion, ToggleExpansionWhenExpansionIndicatorVisible }

	/// <summary>Which nodes ExpandAll expands.</summary>
	public enum ExpandAllType { Always, OnlyNodesWithChildren }

	/// <summary>Whether a node expands while something is dragged over it.</summary>
	public enum AllowAutoDragExpand { Default, Never, ExpandOnDragHover, ExpandOnDragHoverWhenExpansionIndicatorVisible }

	/// <summary>How the lines connecting nodes are drawn.</summary>
	public enum NodeConnectorStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised }

	/// <summary>When the tree shows its scroll bars.</summary>
	public enum Scrollbar { ShowIfNeeded, Show, Hide }

	/// <summary>Which scroll bar of the tree raised a scroll.</summary>
	public enum ScrollBarType { vertical, horizontal }

	/// <summary>Identifies the properties of the tree, its nodes and overrides in change notifications.</summary>
	public enum PropertyIds
	{
		Active, ActiveNode, ActiveNodeAppearance, AllowAutoDragExpand, AllowCopy, AllowCut, AllowDelete, AllowPaste,
		Appearance, Appearances, BorderStyle, BorderStyleNode, CheckedState, DataKey, DrawImageBackground, Editor,
		EditorControl, Enabled, ExpandedNodeAppearance, ExpansionIndicatorColor, FullRowSelect, HideSelection,
		HotTracking, HotTrackingNodeAppearance, ImageList, ImageSize, ImageTransparentColor, Indent, IsExpanded,
		ItemHeight, LabelEdit, LabelEditAppearance, LeftImages, LeftImagesAlignment, LeftImagesSize, MaxLabelHeight,
		MaxLabelWidth, Multiline, NodeAppearance, NodeConnectorColor, NodeConnectorStyle, NodeDoubleClickAction,
		NodeLevelOverrides, NodeSpacingAfter, NodeSpacingBefore, NodeStyle, Nodes, Override, PathSeparator,
		ReserveCheckBoxSpace, ReserveImageSpace, RightImages, RightImagesAlignment, RightImagesSize, ScrollBarLook,
		Scrollable, SelectType, Selected, SelectedNodeAppearance, ShowEditorButtons, ShowExpansionIndicator,
		ShowLines, ShowRootLines, Sort, SortComparer, Text, TipStyleNode, TopNode, UseEditor, Visible
	}
}
