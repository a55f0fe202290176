/*
 * A user control for choosing a toolbar tool's image from the toolbars manager's image list, from
 * an image file, or for removing it. Initialize must run first: it stores the manager, image list
 * and current image, fills the owner-drawn list box and sets the preview. Picking from the list,
 * loading a file and removing the image each set newImage and call OnNewImageSelected. That method
 * updates the preview and raises OnImageSelected, and SelectedImage then returns an Image, an int
 * list index or null. Both drawing handlers draw the image-list or manager transparent colour as
 * transparent.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.IGControls;

#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Custom control used to select an image for a ToolBase instance
	/// </summary>
	[ToolboxItem(false)]
	internal class ImageSelectionControl : System.Windows.Forms.UserControl
	{
		#region Constants

		/// <summary>
		/// Pixels to pad around image
		/// </summary>
		internal static readonly int IMAGE_PADDING = 3;

		#endregion //Constants
    
		#region Private Related Variables

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblNoImageList;
		private Infragistics.Win.IGControls.IGButton cmdSelectImageFromFile;
		private System.Windows.Forms.ListBox lstImages;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel pnlMain;
		/// <summary>
		/// Null until Initialize runs, yet MeasureItem, DrawItem, the preview paint and
		/// OnNewImageSelected read it, so Initialize must come before the control paints or reacts
		/// to input.
		/// </summary>
		private UltraToolbarsManager toolbarsManager = null;
		/// <summary>
		/// The value given to Initialize: an Image, an int index into imageList, or null.
		/// </summary>
		private object currentImage = null;
		/// <summary>
		/// The result read through SelectedImage; it stays null until the user makes a choice, and
		/// null also means the image was removed.
		/// </summary>
		private object newImage = null;
		/// <summary>
		/// May be null, in which case the list box is hidden and lblNoImageList is shown in its
		/// place.
		/// </summary>
		private System.Windows.Forms.ImageList imageList = null;
		/// <summary>
		/// Only decides which "not set" message lblNoImageList shows.
		/// </summary>
		private bool isSmallImageList = true;
		/// <summary>
		/// Set by Initialize when it selects the current index in code, so that the change event
		/// raised by that selection is not taken as a user choice.
		/// </summary>
		private bool ignoreNextImageSelection = false;
		private Infragistics.Win.IGControls.IGButton cmdRemoveImage;
		private bool showPreview = true;
		private System.Windows.Forms.Label lblImagePreview;
		/// <summary>
		/// The image drawn in the preview label; it falls back to the manager's default button
		/// bitmap.
		/// </summary>
		private System.Drawing.Image previewImage = null;

		#endregion Private Related Variables

		#region Constructor\Destructor

		public ImageSelectionControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Present the strings
			this.lblNoImageList.Text = SR.GetString("ImgSelectionCtrlImageListSmallNotSet");
			// The designer texts are replaced by localized strings; Initialize may later replace
			// lblNoImageList's text again.
			this.label2.Text = SR.GetString("ImgSelectionCtrlSelFromImgList");
			this.cmdSelectImageFromFile.Text = SR.GetString("ImgSelectionCtrlSelFromFile");
			this.cmdRemoveImage.Text = SR.GetString("ImgSelectionCtrlRemoveImage");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
        
		#endregion //Constructor\Destructor

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdSelectImageFromFile = new Infragistics.Win.IGControls.IGButton();
			this.lblNoImageList = new System.Windows.Forms.Label();
			this.lstImages = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lblImagePreview = new System.Windows.Forms.Label();
			this.cmdRemoveImage = new Infragistics.Win.IGControls.IGButton();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdSelectImageFromFile
			// 
			this.cmdSelectImageFromFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdSelectImageFromFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdSelectImageFromFile.Location = new System.Drawing.Point(40, 2);
			this.cmdSelectImageFromFile.Name = "cmdSelectImageFromFile";
			this.cmdSelectImageFromFile.Size = new System.Drawing.Size(128, 22);
			this.cmdSelectImageFromFile.TabIndex = 1;
			this.cmdSelectImageFromFile.Text = "Select From &File...";
			this.cmdSelectImageFromFile.Click += new System.EventHandler(this.cmdSelectImageFromFile_Click);
			// 
			// lblNoImageList
			// 
			this.lblNoImageList.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom);
			this.lblNoImageList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNoImageList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNoImageList.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblNoImageList.Location = new System.Drawing.Point(2, 80);
			this.lblNoImageList.Name = "lblNoImageList";
			this.lblNoImageList.Size = new System.Drawing.Size(197, 65);
			this.lblNoImageList.TabIndex = 6;
			this.lblNoImageList.Text = "<ImagelistLarge and ImageListSmall  properties not set on Toolbars Manager!>";
			this.lblNoImageList.Visible = false;
			// 
			// lstImages
			// 
			this.lstImages.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom);
			this.lstImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstImages.ColumnWidth = 40;
			this.lstImages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lstImages.HorizontalScrollbar = true;
			this.lstImages.IntegralHeight = false;
			this.lstImages.Location = new System.Drawing.Point(2, 80);
			this.lstImages.MultiColumn = true;
			this.lstImages.Name = "lstImages";
			this.lstImages.Size = new System.Drawing.Size(199, 70);
			this.lstImages.TabIndex = 3;
			this.lstImages.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstImages_MeasureItem);
			this.lstImages.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstImages_DrawItem);
			this.lstImages.SelectedIndexChanged += new System.EventHandler(this.lstImages_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "S&elect From ImageList";
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.lblImagePreview);
			this.pnlMain.Controls.Add(this.lstImages);
			this.pnlMain.Controls.Add(this.cmdSelectImageFromFile);
			this.pnlMain.Controls.Add(this.lblNoImageList);
			this.pnlMain.Controls.Add(this.label2);
			this.pnlMain.Controls.Add(this.cmdRemoveImage);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(203, 152);
			this.pnlMain.TabIndex = 10;
			// 
			// lblImagePreview
			// 
			this.lblImagePreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblImagePreview.Location = new System.Drawing.Point(2, 2);
			this.lblImagePreview.Name = "lblImagePreview";
			this.lblImagePreview.Size = new System.Drawing.Size(32, 32);
			this.lblImagePreview.TabIndex = 7;
			this.lblImagePreview.Paint += new System.Windows.Forms.PaintEventHandler(this.lblImagePreview_Paint);
			// 
			// cmdRemoveImage
			// 
			this.cmdRemoveImage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdRemoveImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdRemoveImage.Location = new System.Drawing.Point(40, 32);
			this.cmdRemoveImage.Name = "cmdRemoveImage";
			this.cmdRemoveImage.Size = new System.Drawing.Size(128, 22);
			this.cmdRemoveImage.TabIndex = 1;
			this.cmdRemoveImage.Text = "&Remove Image";
			this.cmdRemoveImage.Click += new System.EventHandler(this.cmdRemoveImage_Click);
			// 
			// ImageSelectionControl
			// 
			this.Controls.Add(this.pnlMain);
			this.Name = "ImageSelectionControl";
			this.Size = new System.Drawing.Size(203, 152);
			this.Load += new System.EventHandler(this.ImageSelectionControl_Load);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handling Code

		#region ImageSelectionControl_Load

		private void ImageSelectionControl_Load(object sender, System.EventArgs e)
		{
		}

		#endregion ImageSelectionControl_Load

		#region lstImages_SelectedIndexChanged

		private void lstImages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Consumes exactly one change event, the one from Initialize, so newImage stays unset
			// and no OnImageSelected is raised.
			if (this.ignoreNextImageSelection)
			{
				this.ignoreNextImageSelection = false;
				return;
			}
			// The index is stored, not the Image, so SelectedImage yields an int for list picks.
			if (this.lstImages.SelectedIndex < 0)
				this.newImage = null;
			else
				this.newImage = this.lstImages.SelectedIndex;	

			OnNewImageSelected();
		}

		#endregion lstImages_SelectedIndexChanged

		#region cmdSelectImageFromFile_Click

		private void cmdSelectImageFromFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Title = SR.GetString("CustomizeSelectImageFile");
			ofd.Filter = "All image files(*.BMP;*.GIF;*.JPG;*.JPEG;*.PNG;*.ICO;*.EMF;*.WMF;)|*.BMP;*.GIF;*.JPG;*.JPEG;*.PNG;*.ICO;*.EMF;*.WMF";
			ofd.AddExtension = false;
			ofd.CheckFileExists = true;
			ofd.RestoreDirectory = false;
			ofd.ShowDialog();
			// A cancelled dialog leaves FileName empty, so the selection stays unchanged.
			if (ofd.FileName != string.Empty)
			{
				Image newImage = null;
				// Image.FromFile throws for unreadable or unsupported files; the message is shown,
				// the local stays null and nothing is selected.
				try
				{
					newImage = Image.FromFile(ofd.FileName);
				}
				catch 
				{
					string msg = SR.GetString("CustomizeSelectImageFileError", ofd.FileName);
					MessageBox.Show(this, msg, SR.GetString("CustomizeSelectImageFileErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				if (newImage != null)
				{
					// Assigns the field, so a loaded Image replaces any earlier list index.
					this.newImage = newImage;
					OnNewImageSelected();
				}
			}
		}

		#endregion cmdSelectImageFromFile_Click

		#region lstImages_MeasureItem

		private void lstImages_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			if (this.imageList != null)
			{
				// Each cell is the image size plus IMAGE_PADDING on each side; for example, 16x16
				// images give 22x22 cells.
				e.ItemHeight = this.imageList.ImageSize.Height + (2 * ImageSelectionControl.IMAGE_PADDING);
				e.ItemWidth = this.imageList.ImageSize.Width + (2 * ImageSelectionControl.IMAGE_PADDING);
			}
			else
			{
				e.ItemHeight = this.toolbarsManager.ImageSizeSmall.Height + (2 * ImageSelectionControl.IMAGE_PADDING);
				e.ItemWidth = this.toolbarsManager.ImageSizeSmall.Width + (2 * ImageSelectionControl.IMAGE_PADDING);
			}
		}

		#endregion lstImages_MeasureItem

		#region lstImages_DrawItem

		private void lstImages_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index > ((ListBox)sender).Items.Count)
				return;
			// Initialize fills the list with Image objects, and anything else is skipped.
			Image img = ((ListBox)sender).Items[e.Index] as Image;
			if (img == null)
				return;
			Rectangle bounds = e.Bounds;
			// The window background is painted first to clear the cell; a selected cell is then
			// covered with the highlight and a focus rectangle.
			e.Graphics.FillRectangle(SystemBrushes.Window, bounds);

			if (((e.State & DrawItemState.Selected) == DrawItemState.Selected))
			{
				e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, bounds);
				ControlPaint.DrawFocusRectangle(e.Graphics, bounds, SystemColors.HighlightText, SystemColors.Highlight);
			}
			ImageAttributes ia = new ImageAttributes();
			ia.ClearColorKey();
			Color transparentColor;
			// The image list's transparent colour wins unless it is Color.Transparent, in which
			// case the manager's colour is used.
			if (this.imageList != null && this.imageList.TransparentColor != Color.Transparent)
				transparentColor = this.imageList.TransparentColor;
			else
				transparentColor = this.toolbarsManager.ImageTransparentColor;

			// The remap table draws pixels of that colour as transparent; when both colours are
			// Transparent, no remapping is done.
			if (transparentColor != Color.Transparent)
			{
				ColorMap cm = new ColorMap();
				cm.NewColor = Color.Transparent;
				cm.OldColor = transparentColor;
				ia.SetRemapTable(new ColorMap[] { cm });
			}
			// Centres an image of the list's image size in the cell; for example, a 22-wide cell
			// and a 16-wide image give an X offset of 3.
			Rectangle imageRect = new Rectangle(
				bounds.X + (bounds.Width - this.imageList.ImageSize.Width) / 2,
				bounds.Y + (bounds.Height - this.imageList.ImageSize.Height) / 2,
				this.imageList.ImageSize.Width,
				this.imageList.ImageSize.Height);

			e.Graphics.DrawImage(img, imageRect, 0, 0, imageRect.Width, imageRect.Height, GraphicsUnit.Pixel, ia);
		}
		#endregion lstImages_DrawItem

		#region cmdRemoveImage_Click

		private void cmdRemoveImage_Click(object sender, System.EventArgs e)
		{
			// A null choice makes OnNewImageSelected show the default bitmap and clear the list
			// selection.
			this.newImage = null;
			OnNewImageSelected();
		}

		#endregion cmdRemoveImage_Click

		#region lblImagePreview_Paint

		private void lblImagePreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.previewImage == null)
				return;
			// Uses the same transparent-colour rule as lstImages_DrawItem.
			ImageAttributes ia = new ImageAttributes();
			ia.ClearColorKey();
			Color transparentColor;
			if (this.imageList != null && this.imageList.TransparentColor != Color.Transparent)
				transparentColor = this.imageList.TransparentColor;
			else
				transparentColor = this.toolbarsManager.ImageTransparentColor;

			if (transparentColor != Color.Transparent)
			{
				ColorMap cm = new ColorMap();
				cm.NewColor = Color.Transparent;
				cm.OldColor = transparentColor;
				ia.SetRemapTable(new ColorMap[] { cm });
			}
			try 
			{
				Rectangle bounds = this.lblImagePreview.ClientRectangle;
				// Centres the image at its own size; for example, a 32x32 label with a single
				// border has a 30x30 client area, so a 16x16 image lands at (7,7), and larger
				// images get negative offsets and are clipped.
				Rectangle imageRect = new Rectangle(
					bounds.X + (bounds.Width - this.previewImage.Size.Width) / 2,
					bounds.Y + (bounds.Height - this.previewImage.Size.Height) / 2,
					this.previewImage.Size.Width,
					this.previewImage.Size.Height);
				e.Graphics.DrawImage(this.previewImage, imageRect, 0, 0, imageRect.Width, imageRect.Height, GraphicsUnit.Pixel, ia);
			}
			catch {}
		}

		#endregion lblImagePreview_Paint

		#endregion Event Handling Code

		#region Public Methods and Properties

		#region SelectedImage

		/// <summary>
		/// Gets the selected image. This will either be an Image instance or an Image index if the ImageList object's were sent into
		/// the Initialize method. A value of null will be returned if the user selected a null image.
		/// </summary>
		[Browsable(false)]
		public object SelectedImage
		{
			get
			{
				return this.newImage;
			}
		}

		#endregion SelectedImage

		#region ShowPreview

		public bool ShowPreview
		{
			get
			{
				return this.showPreview;
			}
			set
			{
				// Moves the buttons only when the value changes; with the preview at Left 2 and
				// Right 34, the buttons go to 38 when it is shown and to 2 when it is hidden.
				if (value != this.showPreview)
				{
					if (!value)
					{
						this.lblImagePreview.Visible = false;
						this.cmdSelectImageFromFile.Left = this.lblImagePreview.Left;
						this.cmdRemoveImage.Left = this.lblImagePreview.Left;
					}
					else
					{
						this.lblImagePreview.Visible = true;
						this.cmdSelectImageFromFile.Left = this.lblImagePreview.Right + 4;
						this.cmdRemoveImage.Left = this.lblImagePreview.Right + 4;
					}
					this.showPreview = value;
				}
			}
		}

		#endregion ShowPreview

		#region Initialize

		/// <summary>
		/// Initializes the control.
		/// The currentImage can be a Image instance or an integer value.
		/// </summary>
		internal void Initialize(UltraToolbarsManager toolbarsManager, System.Windows.Forms.ImageList imageList, bool isSmallImageList, object currentImage)
		{
			this.toolbarsManager = toolbarsManager;
			this.imageList = imageList;
			this.isSmallImageList = isSmallImageList;
			this.currentImage = currentImage;

			if (isSmallImageList)
				this.lblNoImageList.Text = SR.GetString("ImgSelectionCtrlImageListSmallNotSet");
			else
				this.lblNoImageList.Text = SR.GetString("ImgSelectionCtrlImageListLargeNotSet");

			// Picks the preview image: the Image itself; for an int, the list image when the index
			// is below the list's count; otherwise the default bitmap. For example, index 5 with a
			// 3-image list gives the default bitmap.
			if (this.currentImage == null)
				this.previewImage = this.toolbarsManager.GetDefaultButtonBitmap();
			else if (this.currentImage is Image)
				this.previewImage  = (Image)this.currentImage;
			else if (this.currentImage.GetType() == typeof(int) && this.imageList != null && (int)this.currentImage < this.imageList.Images.Count)
				this.previewImage = this.imageList.Images[(int)this.currentImage];
			else
				this.previewImage = this.toolbarsManager.GetDefaultButtonBitmap();

			// Refresh repaints the preview at once with the new previewImage.
			this.lblImagePreview.Refresh();
			
			if (this.imageList != null)
			{
				// The list is OwnerDrawFixed, so these two values set the cell size, using the
				// same padding rule as lstImages_MeasureItem.
				this.lstImages.ItemHeight = this.imageList.ImageSize.Height + (2 * ImageSelectionControl.IMAGE_PADDING);
				this.lstImages.ColumnWidth = this.imageList.ImageSize.Width + (2 * ImageSelectionControl.IMAGE_PADDING);
				// The list is cleared first so that calling Initialize again does not add the
				// images twice.
				this.lstImages.Items.Clear();
				for (int i=0;i<imageList.Images.Count;i++)
					this.lstImages.Items.Add(imageList.Images[i]);

				if (this.currentImage != null && this.currentImage.GetType() == typeof(int) && (int)this.currentImage < this.lstImages.Items.Count)
				{
					this.ignoreNextImageSelection = true;
					this.lstImages.SelectedIndex = (int)this.currentImage;
				}

				// The list and the message label share the same location, so exactly one of them
				// is made visible.
				this.lstImages.Visible = true;
				this.lblNoImageList.Visible = false;
			}
			else
			{
				this.lstImages.Visible = false;
				this.lblNoImageList.Visible = true;
			}
		}

		#endregion Initialize

		#region OnNewImageSelected

		private void OnNewImageSelected()
		{
			// An int index is turned into its list image; null or any other value shows the
			// default bitmap.
			if (this.newImage is Image)
				this.previewImage = (Image)this.newImage;
			else if (this.newImage is int && this.imageList != null)
				this.previewImage = this.imageList.Images[(int)this.newImage];
			else
			{
				this.previewImage = this.toolbarsManager.GetDefaultButtonBitmap();
				// Clearing a list selection here raises SelectedIndexChanged, which calls this
				// method again with a null choice. So when a list item was selected,
				// OnImageSelected is raised once from that nested call and once below.
				if (this.lstImages.SelectedIndex > -1)
					this.lstImages.SelectedIndex = -1;
			}
			this.lblImagePreview.Refresh();
			// Subscribers are told after the preview has been updated, and they read SelectedImage
			// to get the choice.
			if (this.OnImageSelected != null)
				this.OnImageSelected(this, new EventArgs());
		}
		public delegate void OnImageSelectedEventHandler(object sender, EventArgs e);
		public event OnImageSelectedEventHandler OnImageSelected;

		#endregion OnNewImageSelected

		#endregion PublicMethods

	}
}
