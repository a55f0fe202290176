// Stand-in for the tab manager's types in the suite's core library (Infragistics.Win, namespace
// Infragistics.Win.UltraWinTabs) that the tab control part is written against: the interfaces of
// a tab provider (the control that owns the tabs) and of a tab item, the enums of the tab layout and the
// scroll events; and, beside them, pieces of the core that Infragistics.Win.UltraWinTabControl calls: DefaultableInteger, the value
// property descriptor and DataBindingUtils of data binding, the control's accessible object and
// designer notice, a three-argument ControlUIElementBase constructor, UIElement.GetBorderWidths,
// AppearanceBase.CreateFont, a sides-only DrawButtonBorders and the (themeless) XPThemes.Tab.
// Written from Infragistics.Win.UltraWinTabControl's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	#region Enums

	/// <summary>The edge that the tabs stand on, and the end of it that they start from.</summary>
	public enum TabOrientation
	{
		Default = 0,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		LeftTop,
		LeftBottom,
		RightTop,
		RightBottom,
	}

	/// <summary>How tabs are sized and wrapped into rows.</summary>
	public enum TabLayoutStyle
	{
		/// <summary>One row; each tab as wide as its text and image.</summary>
		SingleRowAutoSize = 0,
		/// <summary>One row; each tab the fixed TabSize width.</summary>
		SingleRowFixed,
		/// <summary>One row; the tabs share the whole width.</summary>
		SingleRowSizeToFit,
		/// <summary>As many rows as needed; tabs sized to their content.</summary>
		MultiRowAutoSize,
		/// <summary>As many rows as needed; tabs of the fixed TabSize width.</summary>
		MultiRowFixed,
		/// <summary>As many rows as needed; each row stretched to the whole width.</summary>
		MultiRowSizeToFit,
		/// <summary>TabsPerRow tabs in each row, sharing its width.</summary>
		MultiRowTabsPerRow,
	}

	/// <summary>What happens to the rows of a multi-row layout when a tab in another row is selected.</summary>
	public enum MultiRowSelectionStyle
	{
		/// <summary>The rows stay where they are.</summary>
		NoSelection = 0,
		/// <summary>The row of the selected tab moves next to the page.</summary>
		Activate,
	}

	/// <summary>The look of the arrows on the scroll buttons.</summary>
	public enum ScrollArrowStyle
	{
		Standard = 0,
		VisualStudio,
	}

	/// <summary>When the scroll buttons of a single row are shown.</summary>
	public enum TabScrollButtons
	{
		/// <summary>Never.</summary>
		None = 0,
		/// <summary>Only when the tabs don't fit.</summary>
		Automatic,
		/// <summary>Both buttons (previous and next), shown when the tabs don't fit.</summary>
		Both,
	}

	/// <summary>The scroll buttons shown.</summary>
	[Flags]
	public enum ScrollButtonTypes
	{
		None = 0,
		NextPrevious = 1,
		FirstLast = 2,
		NextPagePreviousPage = 4,
		/// <summary>Let the provider decide.</summary>
		Default = 0x100,
	}

	/// <summary>The state of a tab; the flags combine.</summary>
	[Flags]
	public enum TabState
	{
		Normal = 0,
		HotTrack = 1,
		Selected = 2,
		Active = 4,
	}

	/// <summary>The look of the tabs.</summary>
	public enum TabStyle
	{
		PropertyPage = 0,
		PropertyPageSelected,
		PropertyPage2003,
		PropertyPageFlat,
		StateButtons,
		Flat,
		VisualStudio,
		Wizard,
		Excel,
	}

	/// <summary>A scroll of the tabs of a single row.</summary>
	public enum ScrollType
	{
		First,
		Previous,
		PreviousPage,
		Next,
		NextPage,
		Last,
	}

	/// <summary>The kinds of scroll button.</summary>
	public enum TabScrollButtonType
	{
		First,
		Previous,
		PreviousPage,
		Next,
		NextPage,
		Last,
	}

	/// <summary>The look of the scroll buttons.</summary>
	public enum TabScrollButtonStyle
	{
		Default = 0,
		Button,
		Flat,
	}

	/// <summary>Where the scroll buttons stand.</summary>
	[Flags]
	public enum TabScrollButtonLocations
	{
		None = 0,
		Before = 1,
		After = 2,
	}

	/// <summary>The look of a button shown in the tab area.</summary>
	public enum TabButtonStyle
	{
		Default = 0,
		Button,
		Flat,
	}

	/// <summary>The palette properties of the tabs.</summary>
	public enum TabsPalettePropIds
	{
		TabAppearance,
		SelectedTabAppearance,
		HotTrackAppearance,
		ScrollButtonAppearance,
	}

	#endregion Enums

	#region Interfaces

	/// <summary>A tab as the tab manager sees it.</summary>
	public interface ITabItem
	{
		bool AllowMoving { get; }
		bool Enabled { get; }
		/// <summary>The width of the tab, or 0 for the width of its text and image.</summary>
		int FixedWidth { get; }
		bool HotTrack { get; }
		/// <summary>The tab's position in the provider's tabs.</summary>
		int Index { get; }
		void ResolveAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		/// <summary>The room to keep for the tab's image; empty when it has none.</summary>
		Size ImageSize { get; }
		/// <summary>Kept for the tab manager.</summary>
		object Tag { get; set; }
		string Text { get; }
		string ToolTipText { get; }
		bool Visible { get; }
	}

	/// <summary>The owner of the tabs: the settings the tab manager lays them out and draws them with.</summary>
	public interface ITabProvider
	{
		bool AllowTabMoving { get; }
		bool AutoSelect { get; }
		int AutoSelectDelay { get; }
		System.Drawing.Text.HotkeyPrefix HotkeyPrefix { get; }
		bool HotTrack { get; }
		ImageList ImageList { get; }
		Size ImageSize { get; }
		Color ImageTransparentColor { get; }
		DefaultableInteger InterRowSpacing { get; }
		DefaultableInteger InterTabSpacing { get; }
		Size MaxAvailableTabAreaSize { get; }
		int MaxTabWidth { get; }
		int MinTabWidth { get; }
		int MaxVisibleTabRows { get; }
		MultiRowSelectionStyle MultiRowSelectionStyle { get; }
		ScaleImage ScaleImages { get; }
		ScrollArrowStyle ScrollArrowStyle { get; }
		TabScrollButtons ScrollButtons { get; }
		ScrollButtonTypes ScrollButtonTypes { get; }
		UIElementButtonStyle ScrollButtonStyle { get; }
		bool ShowButtonSeparators { get; }
		int ScrollTrackExtent { get; }
		bool ShowCloseButton { get; }
		bool ShowFocus { get; }
		bool ShowToolTips { get; }
		TabStyle Style { get; }
		UIElementButtonStyle TabButtonStyle { get; }
		TabLayoutStyle TabLayoutStyle { get; }
		TabOrientation TabOrientation { get; }
		Size TabPadding { get; }
		/// <summary>The tabs shown, in order (ITabItem each).</summary>
		IList Tabs { get; }
		Size TabSize { get; }
		int TabsPerRow { get; }
		TextOrientation TextOrientation { get; }
		int VisibleTabsCount { get; }

		/// <summary>A font, owned by the caller, to measure the tabs with.</summary>
		Font CreateMetricsFont();
		TabState GetTabItemState(ITabItem tab);
		void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		Control GetMarshallingControl();
		AccessibleObject GetTabParentAccessibleObject();
	}

	#endregion Interfaces

	#region Scroll events

	public delegate void TabScrollingEventHandler(object sender, TabScrollingEventArgs e);

	public delegate void TabScrolledEventHandler(object sender, TabScrolledEventArgs e);

	/// <summary>The tabs are about to scroll; Cancel stops it.</summary>
	public class TabScrollingEventArgs : CancelEventArgs
	{
		private ScrollType scrollType;
		private int count;

		public TabScrollingEventArgs(ScrollType scrollType, int count)
		{
			this.scrollType = scrollType;
			this.count = count;
		}

		public ScrollType ScrollType { get { return this.scrollType; } }

		public int Count { get { return this.count; } }
	}

	/// <summary>The tabs scrolled.</summary>
	public class TabScrolledEventArgs : EventArgs
	{
		private ScrollType scrollType;
		private int count;

		public TabScrolledEventArgs(ScrollType scrollType, int count)
		{
			this.scrollType = scrollType;
			this.count = count;
		}

		public ScrollType ScrollType { get { return this.scrollType; } }

		public int Count { get { return this.count; } }
	}

	#endregion Scroll events
}

namespace Infragistics.Win
{
	/// <summary>An integer that may be left at Default (null converts to Default).</summary>
	[Serializable]
	public struct DefaultableInteger
	{
		private int value;
		private bool isSet;

		public DefaultableInteger(int value)
		{
			this.value = value;
			this.isSet = true;
		}

		/// <summary>The value left at its default.</summary>
		public static readonly DefaultableInteger Default = new DefaultableInteger();

		public bool IsDefault { get { return !this.isSet; } }

		/// <summary>The value; 0 when default.</summary>
		public int Value { get { return this.value; } }

		/// <summary>The value, or <paramref name="defaultValue"/> when default.</summary>
		public int GetValue(int defaultValue)
		{
			return this.isSet ? this.value : defaultValue;
		}

		public static implicit operator DefaultableInteger(int value)
		{
			return new DefaultableInteger(value);
		}

		public static implicit operator DefaultableInteger(int? value)
		{
			return value.HasValue ? new DefaultableInteger(value.Value) : Default;
		}

		public static bool operator ==(DefaultableInteger a, DefaultableInteger b)
		{
			return a.isSet == b.isSet && a.value == b.value;
		}

		public static bool operator !=(DefaultableInteger a, DefaultableInteger b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is DefaultableInteger && (DefaultableInteger)obj == this;
		}

		public override int GetHashCode()
		{
			return this.isSet ? this.value : int.MinValue;
		}

		public override string ToString()
		{
			return this.isSet ? this.value.ToString() : "Default";
		}
	}

	/// <summary>Describes a list item that is a plain value (a string, a number) as a property of itself.</summary>
	public abstract class ValuePropertyDescriptorBase : PropertyDescriptor
	{
		private Type type;

		protected ValuePropertyDescriptorBase(Type type, string name) : base(name, null)
		{
			this.type = type;
		}

		public override Type ComponentType { get { return this.type; } }

		public override Type PropertyType { get { return this.type; } }

		public override bool IsReadOnly { get { return true; } }

		/// <summary>The item is its own value.</summary>
		public override object GetValue(object component)
		{
			return component;
		}

		public override void SetValue(object component, object value)
		{
		}

		public override bool CanResetValue(object component) { return false; }

		public override void ResetValue(object component) { }

		public override bool ShouldSerializeValue(object component) { return false; }
	}

	/// <summary>Helpers of the data bound controls.</summary>
	public static partial class DataBindingUtils
	{
		/// <summary>Makes the descriptor that stands for a list item that is a plain value.</summary>
		public delegate PropertyDescriptor ValuePropertyDescriptorCreator(Type type, string name);

		/// <summary>The properties of the items of a bound list; a list of plain values (strings, numbers) gets one descriptor made by <paramref name="creator"/> that reads the item itself.</summary>
		public static PropertyDescriptorCollection GetItemProperties(BindingManagerBase bindingManager, ValuePropertyDescriptorCreator creator)
		{
			PropertyDescriptorCollection properties = bindingManager.GetItemProperties();
			CurrencyManager currencyManager = bindingManager as CurrencyManager;
			Type itemType = currencyManager != null && currencyManager.List != null ? ListBindingHelper.GetListItemType(currencyManager.List) : typeof(object);
			bool plain = itemType.IsPrimitive || itemType.IsEnum || itemType == typeof(string) || itemType == typeof(decimal) || itemType == typeof(DateTime);
			if (creator == null || (properties.Count > 0 && !plain))
				return properties;
			return new PropertyDescriptorCollection(new PropertyDescriptor[] { creator(itemType, "Value") });
		}
	}

	public abstract partial class UltraControlBase
	{
		/// <summary>Tells the designer, when there is one, that the control changed.</summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			System.ComponentModel.Design.IComponentChangeService service = this.Site == null ? null
				: this.Site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
			if (service != null)
				service.OnComponentChanged(this, null, null, null);
		}

		/// <summary>The accessible object of a suite control.</summary>
		public class UltraControlAccessibleObject : Infragistics.Win.UltraControlAccessibleObject
		{
			public UltraControlAccessibleObject(UltraControlBase control) : base(control) { }
		}
	}

	public abstract partial class ControlUIElementBase
	{
		/// <summary>The root element of <paramref name="control"/>; the element always follows its control, whatever <paramref name="windowed"/> says.</summary>
		protected ControlUIElementBase(Control control, IUltraControl ultraControl, bool windowed) : this(control, ultraControl)
		{
		}
	}

	public abstract partial class UIElement
	{
		/// <summary>The widths of the borders of <paramref name="style"/> on <paramref name="sides"/>.</summary>
		public UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			return DrawUtility.CalculateBorderWidths(style, sides, this);
		}
	}

	public abstract partial class AppearanceBase
	{
		/// <summary><paramref name="baseFont"/> changed by the appearance's font data; null when it changes nothing.</summary>
		public Font CreateFont(Font baseFont)
		{
			return this.data.CreateFont(baseFont);
		}
	}

	public partial struct UIElementDrawParams
	{
		/// <summary>Draws the borders of a button of <paramref name="style"/> on <paramref name="sides"/> of the element's rectangle.</summary>
		public void DrawButtonBorders(UIElementButtonStyle style, UIElementButtonState state, Border3DSide sides)
		{
			this.DrawButtonBorders(style, state, sides, this.Element.Rect, this.InvalidRect, false);
		}
	}

	public static partial class XPThemes
	{
		/// <summary>The themed tab parts; there are no themes here, so nothing is drawn by them.</summary>
		public static partial class Tab
		{
			public static bool DrawTabPane(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
			{
				return false;
			}
		}
	}
}
