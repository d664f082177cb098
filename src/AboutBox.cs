/*
 * Fills an About dialog with metadata read from the executing assembly's attributes. The
 * constructor first calls InitializeComponent, which creates the labels with placeholder text, and
 * then overwrites that text with values from the accessor properties. Each accessor queries the
 * assembly by reflection on every read and uses only the first attribute of its type. A missing
 * attribute yields an empty string, except for the title, which falls back to the file name. The
 * OK button's click handler closes the form.
 */
namespace QuataVan
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// QuataVan About Box
    /// </summary>
    internal partial class AboutBox : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AboutBox()
        {
            // Must run first, because the target labels assigned below are only created here and
            // are null until then.
            InitializeComponent();
            // The caption uses the title accessor, so it shows the file name when no title
            // attribute is set, for example "About QuataVan".
            this.Text = String.Format("About {0}", AssemblyTitle);
            this.productLabelTarget.Text = AssemblyProduct;
            this.versionLabelTarget.Text = AssemblyVersion;
            this.descriptionLabelTarget.Text = AssemblyDescription;
            this.copyrightLableTarget.Text = "Licensed through Example Licensor";
            this.companyLabelTarget.Text = AssemblyCompany;
        }

        /// <summary>
        /// Event handler for clicking the OK button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void okButton_OnClick(object sender, EventArgs e)
        {
            // Closing ends the dialog; when it is shown with ShowDialog, control returns to the
            // caller.
            Close();
        }

        #region Assembly Attribute Accessors

        /// <summary>
        /// Assembly Title
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // An attribute whose Title is empty counts the same as having no attribute, so
                    // control falls through to the file name.
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // CodeBase is a file URI, so this keeps just the last segment without its
                // extension: ".../QuataVan.exe" gives "QuataVan".
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Assembly Version
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Assembly Description
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // With no description attribute, the label shows an empty string instead of its
                // "na" placeholder.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// Assembly Product
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // Same rule as the description: no product attribute gives an empty string.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// Assembly Copyright
        /// </summary>
        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// Assembly Company
        /// </summary>
        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // Same rule again: no company attribute gives an empty string, so the label shows
                // blank text.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion
    }
}
