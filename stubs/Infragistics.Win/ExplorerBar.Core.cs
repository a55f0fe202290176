// Stand-in for pieces of the suite's core library (Infragistics.Win) that the explorer bar part
// calls: the owner notifications of embeddable editor elements, the tool tip item of an element, the
// suite's menu and panel controls, the designers of parent and scrollable controls, and the interface
// through which a control tells a dock manager whether it may be docked.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>A mouse message that an embeddable element hands to its owner.</summary>
	public partial class EmbeddableMouseEventArgs : EventArgs
	{
		private MouseEventArgs mouseArgs;

		public EmbeddableMouseEventArgs(MouseEventArgs mouseArgs)
		{
			this.mouseArgs = mouseArgs;
		}

		public MouseEventArgs MouseArgs { get { return this.mouseArgs; } }
	}

	/// <summary>A button press that an embeddable element hands to its owner.</summary>
	public partial class EmbeddableMouseDownEventArgs : EmbeddableMouseEventArgs
	{
		public EmbeddableMouseDownEventArgs(MouseEventArgs mouseArgs) : base(mouseArgs) { }
	}

	public abstract partial class EmbeddableEditorOwnerBase
	{
		public virtual bool ShowHotkeyPrefix(object ownerContext) { return false; }
		public virtual ContextMenu GetContextMenu(object ownerContext) { return null; }
		public virtual bool UseDefaultEditorCursor(object ownerContext) { return true; }

		/// <summary>An element of the owner's editor got a button press.</summary>
		public virtual void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e) { }

		/// <summary>An element of the owner's editor got a button release.</summary>
		public virtual void OnEditorMouseUp(EmbeddableUIElementBase embeddableElem, EmbeddableMouseEventArgs e) { }
	}

	public abstract partial class EmbeddableEditorBase
	{
		/// <summary>The accessible object of a value that the editor shows; the owner's own object stands for it.</summary>
		public virtual AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return parent;
		}

		/// <summary>Whether a pen input button is shown for the value: only with a pen input provider.</summary>
		public virtual bool ResolveShowInkButton(IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return false;
		}
	}

	public abstract partial class EmbeddableUIElementBase
	{
		/// <summary>Tells the owner of the press, then lets the parents have it.</summary>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (this.Owner != null)
				this.Owner.OnEditorMouseDown(this, new EmbeddableMouseDownEventArgs(e));
			return false;
		}

		/// <summary>Tells the owner of the release, then lets the parents have it.</summary>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (this.Owner != null)
				this.Owner.OnEditorMouseUp(this, new EmbeddableMouseEventArgs(e));
			return false;
		}
	}

	/// <summary>Finds the pen input provider of a control; this machine has no pen input.</summary>
	public static partial class InkProviderManager
	{
		public static IInkProvider GetInkProvider(Control control) { return null; }
	}

	/// <summary>The text, place and width of a tool tip that an element's tool tip item asks for.</summary>
	public partial class ToolTipInfo
	{
		private string toolTipText;
		private Point location;
		private int maxWidth;

		public string ToolTipText { get { return this.toolTipText; } set { this.toolTipText = value; } }
		public Point Location { get { return this.location; } set { this.location = value; } }
		public int MaxWidth { get { return this.maxWidth; } set { this.maxWidth = value; } }
	}

	/// <summary>Fills in the tool tip of an element; returns the info it was given, changed or not.</summary>
	public partial interface IToolTipItem
	{
		ToolTipInfo GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo);
	}

	public abstract partial class UIElement
	{
		private IToolTipItem toolTipItem;

		/// <summary>What the element's tool tip is asked of; null when it has none.</summary>
		public IToolTipItem ToolTipItem
		{
			get { return this.toolTipItem; }
			set { this.toolTipItem = value; }
		}
	}

	/// <summary>The suite's panel control.</summary>
	public partial class IGPanel : Panel
	{
	}

	/// <summary>The designer of a control that holds other controls.</summary>
	public partial class UltraParentControlDesigner : ParentControlDesigner
	{
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			Control control = component as Control;
			if (control != null)
				control.DoubleClick += new EventHandler(this.OnControlDoubleClick);
		}

		/// <summary>The designed control was double-clicked.</summary>
		protected virtual void OnControlDoubleClick(object sender, EventArgs e) { }
	}

	/// <summary>The designer of a scrollable control that holds other controls.</summary>
	public partial class UltraScrollableControlDesigner : ScrollableControlDesigner
	{
		/// <summary>The control the designer lays out.</summary>
		public virtual Control TargetControl { get { return this.Control; } }
	}
}

namespace Infragistics.Win.IGControls
{
	/// <summary>The suite's context menu.</summary>
	public partial class IGContextMenu : ContextMenu
	{
	}

	/// <summary>A menu item of the suite's menus; it can hold an image.</summary>
	public partial class IGMenuItem : MenuItem
	{
		private Image image;

		public IGMenuItem() { }

		public IGMenuItem(string text) : base(text) { }

		public IGMenuItem(string text, EventHandler onClick) : base(text, onClick) { }

		public Image Image { get { return this.image; } set { this.image = value; } }
	}
}

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>Implemented by a control that tells a dock manager whether it may be docked.</summary>
	public partial interface IDockableControl
	{
		bool AllowDocking { get; }
	}
}
