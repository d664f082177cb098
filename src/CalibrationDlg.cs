namespace QuataVan
{
    using System.Windows.Forms;

    /// <summary>
    /// Modal notice shown while a calibration runs; MainForm closes it when the calibration ends.
    /// </summary>
    public partial class CalibrationDlg : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CalibrationDlg()
        {
            InitializeComponent();
        }
    }
}
