// Stand-in for members of the suite's core library (Infragistics.Win) that the status bar calls
// on the element tree and the control base: the tab stops of a text element and the count of its
// characters that fitted when it was drawn, the accessible object at a screen point, the accessible
// object of a wrapper, the property-change notice and theme switch of UltraControlBase, the property ids
// of a progress bar and the label text of UltraProgressBar.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract partial class TextUIElementBase
	{
		private float firstTabOffset = -1;
		private float[] tabStops;
		private bool trackCharactersRendered;
		private int charactersRendered;

		/// <summary>Where the first tab stop is; below zero, the text has no tab stops.</summary>
		public float FirstTabOffset
		{
			get { return this.firstTabOffset; }
			set { this.firstTabOffset = value; }
		}

		/// <summary>The distances between the tab stops after the first.</summary>
		public float[] TabStops
		{
			get { return this.tabStops; }
			set { this.tabStops = value; }
		}

		/// <summary>Whether drawing counts the characters that fit into the element.</summary>
		public bool TrackCharactersRendered
		{
			get { return this.trackCharactersRendered; }
			set { this.trackCharactersRendered = value; }
		}

		/// <summary>The number of characters that fitted when the text was last drawn (counted while <see cref="TrackCharactersRendered"/> is set).</summary>
		public int CharactersRendered { get { return this.charactersRendered; } }

		private void ApplyTabStops(StringFormat format)
		{
			if (this.firstTabOffset >= 0 && this.tabStops != null)
				format.SetTabStops(this.firstTabOffset, this.tabStops);
		}

		private void CountCharactersRendered(Graphics graphics, string text, Font font, Rectangle rect, StringFormat format)
		{
			if (!this.trackCharactersRendered)
				return;
			int characters, lines;
			using (StringFormat measureFormat = (StringFormat)format.Clone())
			{
				// Trimming would count the characters that an ellipsis replaces as fitted.
				measureFormat.Trimming = StringTrimming.Character;
				graphics.MeasureString(text, font, new SizeF(rect.Width, rect.Height), measureFormat, out characters, out lines);
			}
			this.charactersRendered = characters;
		}
	}

	public abstract partial class UIElement
	{
		/// <summary>The accessible object of the element at the screen point, or of its nearest accessible ancestor.</summary>
		public virtual AccessibleObject HitTest(int x, int y)
		{
			Control control = this.Control;
			if (control == null)
				return null;
			UIElement element = this.ElementFromPoint(control.PointToClient(new Point(x, y)));
			for (; element != null; element = element.Parent)
			{
				if (element.IsAccessibleElement && element.AccessibilityInstance != null)
					return element.AccessibilityInstance;
				if (element == this)
					break;
			}
			return null;
		}
	}

	public abstract partial class AccessibleObjectWrapper
	{
		/// <summary>The object handed to accessibility clients: the wrapper itself.</summary>
		public AccessibleObject AccessibleObject { get { return this; } }
	}

	public abstract partial class UltraControlBase
	{
		private bool supportThemes = true;

		/// <summary>Whether the control draws with the operating system's theme when one is active.</summary>
		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set
			{
				if (this.supportThemes == value)
					return;
				this.supportThemes = value;
				this.Invalidate();
			}
		}

		/// <summary>Raises <see cref="PropertyChanged"/> for a property of the control.</summary>
		public void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>Raises <see cref="PropertyChanged"/> for a property of the control changed by <paramref name="trigger"/>.</summary>
		public void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}
	}
}

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>The properties of a progress bar's settings.</summary>
	public enum ProgressBarPropertyIds
	{
		Minimum,
		Maximum,
		Value,
		Appearance,
		FillAppearance,
		Style,
		Label,
		PercentFormat,
		ShowLabel,
		SegmentWidth,
	}

	public partial class UltraProgressBar
	{
		/// <summary>The label that <paramref name="info"/> shows, "[Formatted]" replaced by the percentage done; <paramref name="text"/> stands for the label when it is not null.</summary>
		public static string FormatText(IProgressBarInfo info, string text)
		{
			if (info == null || !info.ShowLabel)
				return string.Empty;
			string label = text != null ? text : info.Label;
			if (label == null)
				return string.Empty;
			string format = info.PercentFormat == null || info.PercentFormat.Length == 0 ? "P0" : info.PercentFormat;
			return label.Replace("[Formatted]", UltraProgressBarBase.GetPercent(info).ToString(format, info.FormatInfo));
		}
	}
}
