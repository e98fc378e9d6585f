using System;
using System.Linq;
using System.Windows.Forms;

namespace TunaWatermarkOutlookAddIn2007
{
    public partial class ProgressBar : Form
    {
        public ProgressBar()
        {
            InitializeComponent();
        }

        private void ProgressBar_Load(object sender, EventArgs e)
        {

        }

        // Setter method for initializing and setting values for progress bar
        public void SetProgressBarParameters(int minimum, int maximum, int step)
        {
            progressBarControl.Minimum = minimum;
            progressBarControl.Maximum = maximum;
            progressBarControl.Step = step;
        }

        // Public method for controling the progress bar from others classes
        public void StartProgressBar()
        {
            // This does nothing once Maximum is reached, so extra calls are harmless.
            progressBarControl.PerformStep();
        }
    }
}
