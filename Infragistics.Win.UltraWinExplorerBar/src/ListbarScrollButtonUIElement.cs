using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The up or down button that scrolls the items of a listbar group; held down, it keeps scrolling.
	/// </summary>
	public class ListbarScrollButtonUIElement : ScrollButtonUIElement
	{
		private bool enabled = true;

		internal ListbarScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType ) : base( parent, scrollButtonType )
		{
			this.AutoScrollEnabled = true;
		}

		/// <summary>Whether the button scrolls up or down.</summary>
		public ScrollButton ScrollButtonType
		{
			get { return this.ScrollButton; }
			set { this.ScrollButton = value; }
		}

		internal UltraExplorerBarGroup Group
		{
			get { return (UltraExplorerBarGroup)this.GetContext( typeof( UltraExplorerBarGroup ), true ); }
		}

		/// <summary>Sets the direction and the delays of the auto repeat.</summary>
		public void Initialize( ScrollButton scrollButtonType, int autoRepeatDelay, int initialAutoRepeatDelay )
		{
			this.ScrollButton = scrollButtonType;
			this.AutoRepeatDelay = autoRepeatDelay;
			this.InitialAutoRepeatDelay = initialAutoRepeatDelay;
			this.VerifyEnabledState();
		}

		/// <summary>Enables the button while its group can scroll in its direction.</summary>
		internal void VerifyEnabledState()
		{
			UltraExplorerBarGroup group = this.Group;

			if ( group == null )
				this.enabled = false;
			else if ( this.ScrollButton == ScrollButton.Up )
				this.enabled = group.UpItemScrollButtonEnabledState;
			else
				this.enabled = group.DownItemScrollButtonEnabledState;
		}

		/// <summary>Enabled while the group can scroll in this direction.</summary>
		public override bool Enabled
		{
			get { return this.enabled && base.Enabled; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraExplorerBarGroup group = this.Group;

			if ( group != null && group.ExplorerBar != null )
				group.ResolveScrollButtonAppearance( ref appearance, ref requestedProps, group.IsScrollButtonHotTracking, group.IsDisplayingLargeHeaderImages );
			else
				base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Scrolls the group's items by one row.</summary>
		protected override void OnClick()
		{
			UltraExplorerBarGroup group = this.Group;

			if ( group == null )
				return;

			group.DoVerticalScroll_Listbar( this.ScrollButton == ScrollButton.Up ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement );
			this.VerifyEnabledState();
		}
	}
}
