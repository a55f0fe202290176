namespace Infragistics.Win.UltraWinTree
{
  using System;
	using System.Windows.Forms;


	/// <summary>
	/// Internal preprocess window class 
	/// </summary>
	internal class LabelEditNode : LabelEditNodeBase
	{
        /// <summary>
        /// Only these two virtual key codes are recognized; every other key falls through to the
        /// base processing unchanged.
        /// </summary>
        private const int VK_ESCAPE = 0x1b;
        private const int VK_ENTER = 0xd;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;

        // We need to keep track of the last character processed by the dialog key process. If a 
        // WM_KEYDOWN containing a dialog key is processed, we will receive a WM_CHAR directly  
        // afterwards that we need to ignore.
        private char lastProcessedDialogKeyChar = '\0';

		/// <summary>
		/// Constructor
		/// </summary>
		internal LabelEditNode(UltraWinTree.UltraTree control) : base(control)
		{
		}

        /// <summary>
        /// Message processing override
        /// </summary>
        /// <param name="msg">The window message being procesed</param>
        protected override bool ProcessKeyMessage(ref System.Windows.Forms.Message msg)
        {
            switch (msg.Msg)
            {
                // Key-up and key-down reset the suppressed character, so a WM_CHAR is dropped only
                // when it arrives straight after the key-down that was handled as a dialog key.
                case WM_KEYDOWN:
                case WM_KEYUP:
                case WM_CHAR:
                    if (msg.Msg == WM_KEYDOWN)
                    {
                        // Reset the last processed character on a keydown.
                        this.lastProcessedDialogKeyChar = '\0';

                        #region keydown case

                        // Only Escape and Enter, and only when UsesInputKey accepts them, are
                        // handled here; anything else goes to the base class.
                        Keys keyData = 0;
                        if (!this.GetKeyDataFromIntPtr(msg.WParam, out keyData))
                        {
                            return base.ProcessKeyMessage(ref msg);
                        }

                        // If the ProcessDialogKey succeeds, we will receive a WM_CHAR afterwards. Save the WParam to indicate we need to 
                        // ignore the WM_CHAR.
                        if (this.ShouldProcessDialogKey(keyData) && this.ProcessDialogKey(keyData))
                        {
                            // For Escape and Enter the virtual key code equals the character code
                            // the following WM_CHAR carries, so the WParam can be compared
                            // directly against that character.
                            this.lastProcessedDialogKeyChar = (char)(int)msg.WParam;

                            return true;
                        } 
                        
                        // A key passed through here always returns true, so the base class never
                        // sees it, whether or not the preview consumed it.
                        if (this.ProcessKeyPreview(ref msg) == false)
                        {
                            OnKeyDown(this.CreateKeyEventArgs(keyData));                            
                        }

                        return true;

                        #endregion keydown case
                    }
                    else if (msg.Msg == WM_CHAR)
                    {
                        #region char case

                        char keyChar = '\0';
                        if (!this.GetCharFromIntPtr(msg.WParam, out keyChar))
                        {
                            return base.ProcessKeyMessage(ref msg);
                        }

                        // If the WM_CHAR we were about to process was for a key that was already processed in the 
                        // WM_KEYDOWN because it was a dialog key, it should be ignored.
                        if (this.lastProcessedDialogKeyChar == keyChar)
                        {
                            this.lastProcessedDialogKeyChar = '\0';
                            return true;
                        }
                        this.lastProcessedDialogKeyChar = '\0';

                        if (this.ProcessKeyPreview(ref msg) == false)
                        {
                            OnKeyPress(new KeyPressEventArgs(keyChar));
                        }

                        return true;

                        #endregion char case
                    }
                    else
                    {
                        #region keyup case

                        // Reset the last processed character on a keyup.
                        this.lastProcessedDialogKeyChar = '\0';

                        Keys keyData = 0;
                        if (!this.GetKeyDataFromIntPtr(msg.WParam, out keyData))
                        {
                            return base.ProcessKeyMessage(ref msg);
                        }
                        if (this.ProcessKeyPreview(ref msg) == false)
                        {
                            OnKeyUp(this.CreateKeyEventArgs(keyData));
                        }

                        return true;

                        #endregion keyup case
                    }

                default:
                    break;
            }
            return base.ProcessKeyMessage(ref msg);
        }

        private bool GetKeyDataFromIntPtr(IntPtr val, out Keys keyData)
        {
            // IntPtr.Equals compares the wrapped value, so this matches only a WParam exactly
            // equal to the key code.
            if (val.Equals(new IntPtr(VK_ESCAPE)))
            {
                keyData = (Keys)VK_ESCAPE;
                return UsesInputKey(keyData);
            }
            if (val.Equals(new IntPtr(VK_ENTER)))
            {
                keyData = (Keys)VK_ENTER;
                return UsesInputKey(keyData);
            }

            keyData = 0;
            return false;
        }

        private bool GetCharFromIntPtr(IntPtr val, out char keyChar)
        {
            // Characters other than Escape and Enter return false so the caller hands them to the
            // base class.
            if (val.Equals(new IntPtr(VK_ESCAPE)) ||
                val.Equals(new IntPtr(VK_ENTER)))
            {
                IntPtr intPtr = val;
                Keys keyData = 0;
                if (!this.GetKeyDataFromIntPtr(intPtr, out keyData))
                {
                    keyChar = '\0';
                    return false;
                }
                keyChar = (char)(int)val;
                return true;
            }
            keyChar = '\0';
            return false;
        }

		/// <summary>
		/// Determines if the keyData is considered a "Navigational Key".  Non "Navigational" Keys
		/// are processed by the ProcessDialogKey method.
		/// </summary>
		private bool IsNavigationalKey(Keys keyData)
		{
			// Keys.None counts as navigational, so with no owner an empty key value is never sent
			// to ProcessDialogKey.
			if (keyData == Keys.Tab ||
				keyData == Keys.None ||
				keyData == Keys.Right ||
				keyData == Keys.Left)
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// Used by to determine if the ProcessDialogKey should be called for this keyData.  It
		/// calls the ShouldProcessDialogKey method of the owner when there is one.
		/// </summary>
		private bool ShouldProcessDialogKey(Keys keyData)
		{
			// Without an owner the local navigational-key list decides; with one, the owner's rule
			// replaces it entirely.
			if (this.owner == null)
				return !this.IsNavigationalKey(keyData);

			return this.owner.ShouldProcessDialogKey(keyData);
		}


        private System.Windows.Forms.KeyEventArgs CreateKeyEventArgs(Keys keyData)
        {
            // The modifiers are read from the current keyboard state when the event is raised, not
            // from the message, and are added on top of the bare key code.
            if ((ModifierKeys & Keys.Alt) != 0)
            {
                keyData = keyData | Keys.Alt;
            }
            if ((ModifierKeys & Keys.Control) != 0)
            {
                keyData = keyData | Keys.Control;
            }
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                keyData = keyData | Keys.Shift;
            }
            return new System.Windows.Forms.KeyEventArgs(keyData);
        }
	}
}
