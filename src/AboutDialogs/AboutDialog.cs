namespace AboutDialogs
{
    internal class AboutDialog : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// Disposed in Dispose when set; InitializeComponent never assigns it, so the null check
        /// there is what keeps Dispose from failing.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
        
        private global::System.Windows.Forms.Label labelProductName;
        
        private global::System.Windows.Forms.Label labelVersion;
        
        private global::System.Windows.Forms.Button btnCancel;
        
        private global::System.Windows.Forms.LinkLabel websiteLinkLabel;
        
        private global::System.Windows.Forms.PictureBox logoPictureBox;
        
        private global::System.Windows.Forms.Label labelCopyright;
        
        /// <summary>
        /// White panel holding the logo and the four text controls; the OK button sits outside it,
        /// on the form's WhiteSmoke background below the panel's 113-pixel height.
        /// </summary>
        private global::System.Windows.Forms.Panel contentPanel;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AboutDialog()
        {
            // Must run before the next lines, because the label fields stay null until
            // InitializeComponent creates them and setting Text on null would throw
            // NullReferenceException.
            this.InitializeComponent();
            this.labelProductName.Text = this.GetAssemblyProduct();
            this.labelVersion.Text = string.Format("Version {0}", this.GetVersion());
            this.labelCopyright.Text = this.GetAssemblyCopyright();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalization, so managed objects such as
            // the container are left alone.
            if (disposing && components != null)
            {
                DisposeObject(components);
            }
            
            // Base Form disposal releases the window handle and the child controls in Controls,
            // which covers every control created in InitializeComponent.
            base.Dispose(disposing);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.labelProductName = new global::System.Windows.Forms.Label();
            this.labelVersion = new global::System.Windows.Forms.Label();
            this.websiteLinkLabel = new global::System.Windows.Forms.LinkLabel();
            this.btnCancel = new global::System.Windows.Forms.Button();
            this.labelCopyright = new global::System.Windows.Forms.Label();
            this.contentPanel = new global::System.Windows.Forms.Panel();
            this.logoPictureBox = new global::System.Windows.Forms.PictureBox();
            this.contentPanel.SuspendLayout();
            BeginInitialize(this.logoPictureBox);
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.Location = new global::System.Drawing.Point(135, 18);
            this.labelProductName.Margin = new global::System.Windows.Forms.Padding(6, 0, 3, 0);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new global::System.Drawing.Size(153, 17);
            this.labelProductName.TabIndex = 19;
            this.labelProductName.Text = "Product Name";
            this.labelProductName.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.labelProductName.Click += new global::System.EventHandler(this.labelProductName_Click);
            this.labelVersion.Location = new global::System.Drawing.Point(135, 36);
            this.labelVersion.Margin = new global::System.Windows.Forms.Padding(6, 0, 3, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new global::System.Drawing.Size(144, 17);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.labelVersion.Click += new global::System.EventHandler(this.labelVersion_Click);
            this.websiteLinkLabel.AutoSize = true;
            this.websiteLinkLabel.Location = new global::System.Drawing.Point(135, 77);
            this.websiteLinkLabel.Name = "linkLabel1";
            this.websiteLinkLabel.Size = new global::System.Drawing.Size(55, 13);
            this.websiteLinkLabel.TabIndex = 26;
            this.websiteLinkLabel.TabStop = true;
            this.websiteLinkLabel.Text = "linkLabel1";
            this.websiteLinkLabel.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new global::System.Drawing.Point(239, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new global::System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "OK";
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new global::System.Drawing.Point(135, 54);
            this.labelCopyright.Margin = new global::System.Windows.Forms.Padding(6, 0, 3, 0);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new global::System.Drawing.Size(200, 17);
            this.labelCopyright.TabIndex = 27;
            this.labelCopyright.Text = "Copyright";
            this.labelCopyright.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.labelCopyright.Click += new global::System.EventHandler(this.labelCopyright_Click);
            this.contentPanel.BackColor = global::System.Drawing.Color.White;
            this.contentPanel.Controls.Add(this.logoPictureBox);
            this.contentPanel.Controls.Add(this.labelCopyright);
            this.contentPanel.Controls.Add(this.websiteLinkLabel);
            this.contentPanel.Controls.Add(this.labelProductName);
            this.contentPanel.Controls.Add(this.labelVersion);
            this.contentPanel.Location = new global::System.Drawing.Point(1, 3);
            this.contentPanel.Name = "panel1";
            this.contentPanel.Size = new global::System.Drawing.Size(394, 113);
            this.contentPanel.TabIndex = 28;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = global::NorriNia.Accelerator.Properties.Resources.DalbeVia131;
            this.logoPictureBox.Location = new global::System.Drawing.Point(3, 3);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new global::System.Drawing.Size(100, 100);
            this.logoPictureBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 12;
            this.logoPictureBox.TabStop = false;
            this.AcceptButton = this.btnCancel;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new global::System.Drawing.Size(326, 154);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.Load += new global::System.EventHandler(this.AboutDialog_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Falls back to the assembly file's base name in two cases: when there is no
        /// AssemblyTitleAttribute, and when its Title is null or empty. Example: with no title and
        /// a CodeBase ending in ".../Tool.exe", the result is "Tool".
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetAssemblyTitle()
        {
            object[] attributes;
            global::System.Reflection.AssemblyTitleAttribute titleAttribute;
            string title;
            bool useFileName;
            // inherit is false and only attributes[0] is read later, so any further title
            // attributes are ignored.
            attributes = global::System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(global::System.Reflection.AssemblyTitleAttribute), false);
            useFileName = attributes.Length <= 0;
            if (useFileName)
            {
                // CodeBase is a URI string; GetFileNameWithoutExtension takes the part after the
                // last slash and drops the extension.
                title = global::System.IO.Path.GetFileNameWithoutExtension(((global::System.Reflection.Assembly)GetCurrentAssembly()).CodeBase);
            }
            else
            {
                titleAttribute = (global::System.Reflection.AssemblyTitleAttribute)attributes[0];
                // An attribute with an empty Title counts as missing, so the caption never becomes
                // a bare "About ".
                useFileName = IsNullOrEmptyString(titleAttribute.Title);
                if (useFileName)
                {
                    title = global::System.IO.Path.GetFileNameWithoutExtension(((global::System.Reflection.Assembly)GetCurrentAssembly()).CodeBase);
                }
                else
                {
                    title = titleAttribute.Title;
                }
            }
            
            return title;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetVersion()
        {
            string version = global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return version;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetAssemblyDescription()
        {
            object[] attributes;
            string description;
            bool hasAttribute;
            attributes = global::System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(global::System.Reflection.AssemblyDescriptionAttribute), false);
            hasAttribute = !(attributes.Length == 0);
            if (hasAttribute)
            {
                description = ((global::System.Reflection.AssemblyDescriptionAttribute)attributes[0]).Description;
            }
            else
            {
                description = "";
            }
            
            return description;
        }
        
        /// <summary>
        /// Supplies the product label in the constructor; an assembly without
        /// AssemblyProductAttribute leaves that label blank rather than "Product Name".
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetAssemblyProduct()
        {
            object[] attributes;
            string product;
            bool hasAttribute;
            // GetTypeFromHandle on typeof(...).TypeHandle yields the same Type as typeof itself,
            // so this is an ordinary attribute lookup.
            attributes = ((global::System.Reflection.Assembly)GetCurrentAssembly()).GetCustomAttributes(GetTypeFromHandle(typeof(global::System.Reflection.AssemblyProductAttribute).TypeHandle), false);
            hasAttribute = !(attributes.Length == 0);
            if (hasAttribute)
            {
                product = ((global::System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
            }
            else
            {
                product = "";
            }
            
            return product;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetAssemblyCopyright()
        {
            object[] attributes;
            string copyright;
            bool hasAttribute;
            // The helper returns object, and the cast back to object[] succeeds because
            // Assembly.GetCustomAttributes returns an object array.
            attributes = ((object[])GetCustomAttributes2(global::System.Reflection.Assembly.GetExecutingAssembly(), GetTypeFromHandle(typeof(global::System.Reflection.AssemblyCopyrightAttribute).TypeHandle), false));
            hasAttribute = !(attributes.Length == 0);
            if (hasAttribute)
            {
                copyright = (string)GetCopyright((global::System.Reflection.AssemblyCopyrightAttribute)attributes[0]);
            }
            else
            {
                copyright = "";
            }
            
            return copyright;
        }
        
        /// <summary>
        /// Same pattern as the product lookup, returning the first AssemblyCompanyAttribute's
        /// Company or an empty string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetAssemblyCompany()
        {
            object[] attributes;
            string company;
            bool hasAttribute;
            attributes = ((global::System.Reflection.Assembly)GetCurrentAssembly()).GetCustomAttributes(typeof(global::System.Reflection.AssemblyCompanyAttribute), false);
            hasAttribute = !(attributes.Length == 0);
            if (hasAttribute)
            {
                company = ((global::System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
            }
            else
            {
                company = "";
            }
            
            return company;
        }
        
        /// <summary>
        /// Runs when the form loads, before it is first shown. The caption is built from
        /// GetAssemblyTitle, so it follows the same fallback to the file name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AboutDialog_Load(object sender, global::System.EventArgs e)
        {
            SetText(this, string.Format("About {0}", this.GetAssemblyTitle()));
            // The visible text replaces the "linkLabel1" placeholder, and AutoSize resizes the
            // label to fit it.
            this.websiteLinkLabel.Text = "Product.example";
            // The third argument becomes the link's LinkData; OnWebsiteLinkClicked reads the
            // target from it, not from the visible text.
            this.websiteLinkLabel.Links.Add(0, 28, "http://www.product.example");
            // This adds a second LinkClicked subscriber next to linkLabel1_LinkClicked wired in
            // InitializeComponent, so both run on each click.
            this.websiteLinkLabel.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnWebsiteLinkClicked);
        }
        
        /// <summary>
        /// Marks the clicked link as visited, then picks an action from its LinkData: text starting
        /// with "http" is handed to Process.Start, and anything else is shown in a message box.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWebsiteLinkClicked(object sender, global::System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string target;
            ((global::System.Windows.Forms.LinkLabel.LinkCollection)GetLinks(websiteLinkLabel))[IndexOfLink(websiteLinkLabel.Links, GetLink(e))].Visited = true;
            target = ((global::System.Windows.Forms.LinkLabel.Link)GetLink(e)).LinkData as string;
            // The "as" cast gives null when LinkData is not a string, and the null test keeps
            // StartsWith from throwing. The comparison is culture-sensitive, so "https..." also
            // matches.
            bool isWebLink = target != null && StartsWithText(target, "http");
            if (isWebLink)
            {
                try
                {
                    // Passing a URL string asks the shell to open it with the default handler. Any
                    // exception is swallowed, so a failed launch leaves the dialog open with no
                    // message.
                    StartProcess(target);
                }
                catch
                {
                }
            }
            else
            {
                // Reached for non-web data and for null; a null target shows just "Item clicked: "
                // because string concatenation treats null as empty.
                global::System.Windows.Forms.MessageBox.Show("Item clicked: " + target);
            }
        }
        
        /// <summary>
        /// Wired to the version label's Click in InitializeComponent; its empty body means a click
        /// on the label does nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void labelVersion_Click(object sender, global::System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Wired to the product label's Click; has no effect.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void labelProductName_Click(object sender, global::System.EventArgs e)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void labelCopyright_Click(object sender, global::System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Wired in InitializeComponent, so it runs on every link click alongside
        /// OnWebsiteLinkClicked; it does nothing itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void linkLabel1_LinkClicked(object sender, global::System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
        }
        
        /// <summary>
        /// Throws InvalidCastException when target is not IDisposable, and NullReferenceException
        /// when target is null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target)
        {
            ((global::System.IDisposable)(target)).Dispose();
        }

        /// <summary>
        /// Each call must be matched by an EndInit on the same object, as InitializeComponent does
        /// for the logo.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object target)
        {
            ((global::System.ComponentModel.ISupportInitialize)(target)).BeginInit();
        }
        
        /// <summary>
        /// Sets a control's outer spacing; the labels use a left margin of 6.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMargin(object control, global::System.Windows.Forms.Padding value)
        {
            ((global::System.Windows.Forms.Control)(control)).Margin = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSize(object control, global::System.Drawing.Size value)
        {
            ((global::System.Windows.Forms.Control)(control)).Size = value;
        }
        
        /// <summary>
        /// Accepts only a Label; other control types fail the cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextAlign(object label, global::System.Drawing.ContentAlignment value)
        {
            ((global::System.Windows.Forms.Label)(label)).TextAlign = value;
        }
        
        /// <summary>
        /// The handler must be an EventHandler delegate, or the cast throws before subscription.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object control, object handler)
        {
            ((global::System.Windows.Forms.Control)(control)).Click += (global::System.EventHandler)handler;
        }
        
        /// <summary>
        /// TabIndex orders focus movement among siblings in the same container.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object control, int value)
        {
            ((global::System.Windows.Forms.Control)(control)).TabIndex = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLocation(object control, global::System.Drawing.Point value)
        {
            ((global::System.Windows.Forms.Control)(control)).Location = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetName(object control, object value)
        {
            ((global::System.Windows.Forms.Control)(control)).Name = (string)value;
        }
        
        /// <summary>
        /// Returns the same white that InitializeComponent gives the content panel.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Color GetBackgroundColor()
        {
            return global::System.Drawing.Color.White;
        }
        
        /// <summary>
        /// The first argument must be a Control.ControlCollection, such as the one GetControls
        /// returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object controls, object control)
        {
            ((global::System.Windows.Forms.Control.ControlCollection)(controls)).Add((global::System.Windows.Forms.Control)(control));
        }
        
        /// <summary>
        /// Returns the live collection, so adding to it changes the control's children directly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((global::System.Windows.Forms.Control)(control)).Controls;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureTabIndex(object pictureBox, int value)
        {
            ((global::System.Windows.Forms.PictureBox)(pictureBox)).TabIndex = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureTabStop(object pictureBox, bool value)
        {
            ((global::System.Windows.Forms.PictureBox)(pictureBox)).TabStop = value;
        }
        
        /// <summary>
        /// The assigned button is clicked when the user presses Esc; the form uses btnCancel for
        /// both this role and AcceptButton.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancelButton(object form, object button)
        {
            ((global::System.Windows.Forms.Form)(form)).CancelButton = (global::System.Windows.Forms.IButtonControl)(button);
        }
        
        /// <summary>
        /// ClientSize excludes the title bar and borders; the form uses 326 by 154.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, global::System.Drawing.Size value)
        {
            ((global::System.Windows.Forms.Form)(form)).ClientSize = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object form, bool value)
        {
            ((global::System.Windows.Forms.Form)(form)).MaximizeBox = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(object form, bool value)
        {
            ((global::System.Windows.Forms.Form)(form)).MinimizeBox = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(object form, bool value)
        {
            ((global::System.Windows.Forms.Form)(form)).ShowIcon = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object form, global::System.Windows.Forms.FormStartPosition value)
        {
            ((global::System.Windows.Forms.Form)(form)).StartPosition = value;
        }
        
        /// <summary>
        /// Forces an immediate layout pass, as done for the panel after its ResumeLayout(false).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyLayout(object control)
        {
            ((global::System.Windows.Forms.Control)(control)).PerformLayout();
        }
        
        /// <summary>
        /// Used by the Load handler to set the form caption; value must be a string or null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetText(object control, object value)
        {
            ((global::System.Windows.Forms.Control)(control)).Text = (string)(value);
        }
        
        /// <summary>
        /// A non-string argument throws InvalidCastException instead of returning false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object value)
        {
            return global::System.String.IsNullOrEmpty((string)(value));
        }
        
        /// <summary>
        /// Returns the assembly of the code currently running, which is the one holding this form,
        /// as an object for the casting callers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentAssembly()
        {
            return global::System.Reflection.Assembly.GetExecutingAssembly();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle)
        {
            return global::System.Type.GetTypeFromHandle(handle);
        }
        
        /// <summary>
        /// Returns object[] typed as object; callers cast it back before reading Length.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCustomAttributes2(object assembly, global::System.Type attributeType, bool inherit)
        {
            return ((global::System.Reflection.Assembly)(assembly)).GetCustomAttributes(attributeType, inherit);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCopyright(object attribute)
        {
            return ((global::System.Reflection.AssemblyCopyrightAttribute)(attribute)).Copyright;
        }
        
        /// <summary>
        /// Returns the link label's LinkCollection as object; OnWebsiteLinkClicked casts it back to
        /// index into it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLinks(object linkLabel)
        {
            return ((global::System.Windows.Forms.LinkLabel)(linkLabel)).Links;
        }
        
        /// <summary>
        /// Extracts the clicked Link from LinkLabelLinkClickedEventArgs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLink(object eventArgs)
        {
            return ((global::System.Windows.Forms.LinkLabelLinkClickedEventArgs)(eventArgs)).Link;
        }
        
        /// <summary>
        /// Returns -1 when the link is not in the collection; OnWebsiteLinkClicked indexes with
        /// this result directly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfLink(object links, object link)
        {
            return ((global::System.Windows.Forms.LinkLabel.LinkCollection)(links)).IndexOf((global::System.Windows.Forms.LinkLabel.Link)(link));
        }
        
        /// <summary>
        /// Uses the default culture-sensitive StartsWith, not an ordinal comparison.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StartsWithText(object text, object prefix)
        {
            return ((string)(text)).StartsWith((string)(prefix));
        }

        /// <summary>
        /// Returns the started Process, or null when the shell reuses an existing process instead
        /// of starting a new one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StartProcess(object fileName)
        {
            return global::System.Diagnostics.Process.Start((string)(fileName));
        }
    }
}
