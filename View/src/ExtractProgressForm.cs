/*
 * Shows extraction progress in a small dialog driven by a DeviceFileExtractPublisher. The
 * constructor subscribes DoWork to the publisher's ExtractEventHandler; each event carries a
 * percentage and a success flag, which DoWork clamps and turns into a progress bar value, a status
 * message and, on completion or failure, a visible OK button. Because events may arrive off the UI
 * thread, the Update helpers re-enter themselves through Invoke before touching controls. Clicking
 * OK closes the form, which also detaches it from the publisher.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LogExtraction;
using ValnoLia.U4.Controls;

namespace View
{
    public partial class ExtractProgressForm : BaseForm
    {
        #region Delegates

        private delegate void dlgt_CtrlBool(Control c, bool b);

        private delegate void dlgt_Int(int i);

        private delegate void dlgt_string(string s);

        #endregion Delegates

        #region Fields

        private int m_progressBarValue = 0;
        private bool m_isOkButtonVisible = false;

        #endregion Fields

        #region Constructors

        public ExtractProgressForm(DeviceFileExtractPublisher publisher)
        {
            InitializeComponent();

            this.ppsButton_ok.Visible = false;

            // A 0 to 100 range lets the event's percentage be used directly as the bar value.
            this.progressBar_progress.Step = 1;
            this.progressBar_progress.Minimum = 0;
            this.progressBar_progress.Maximum = 100;

            // Removing before adding keeps at most one DoWork of this form subscribed.
            publisher.ExtractEventHandler -= new EventHandler(DoWork);
            publisher.ExtractEventHandler += new EventHandler(DoWork);
            // The publisher is shared by every extraction; a closed form leaves it (under Mono an
            // Invoke on a form without its window throws on the extracting thread).
            this.FormClosed += delegate { publisher.ExtractEventHandler -= new EventHandler(DoWork); };
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The event argument must be an EventPercentage. Reaching exactly 100 counts as finished;
        /// below that, a false workfine ends the run with a retry message, and otherwise the run is
        /// still going.
        /// </summary>
        private void DoWork(object sender, EventArgs e)
        {
            this.m_progressBarValue = (e as EventPercentage).percentage;
            // Clamping is needed because ProgressBar.Value throws outside Minimum..Maximum; for
            // example 120 becomes 100 and is treated as finished, and -5 becomes 0.
            if (this.m_progressBarValue < progressBar_progress.Minimum)
            {
                this.m_progressBarValue = progressBar_progress.Minimum;
            }
            if (this.m_progressBarValue > progressBar_progress.Maximum)
            {
                this.m_progressBarValue = progressBar_progress.Maximum;
            }

            this.UpdateProgressBar(this.m_progressBarValue);

            if (this.m_progressBarValue == this.progressBar_progress.Maximum)
            {
                this.m_isOkButtonVisible = true;

                this.UpdateMessage("Extract files finished.");
                this.UpdateButtonVisible(this.ppsButton_ok, true);
            }
            else
            {
                if (!(e as EventPercentage).workfine)
                {
                    this.m_isOkButtonVisible = true;

                    this.UpdateMessage("Work is not completed, try again.");
                    this.UpdateButtonVisible(this.ppsButton_ok, true);
                }
                else
                {
                    this.UpdateMessage("Extracting...");
                }
            }
        }

        private void UpdateProgressBarValue()
        {
            this.progressBar_progress.Value = this.m_progressBarValue;
        }

        private void UpdateOkButtonVisible()
        {
            this.ppsButton_ok.Visible = this.m_isOkButtonVisible;
        }

        /// <summary>
        /// Invoke is synchronous, so the extracting thread waits until the UI thread has applied
        /// the text.
        /// </summary>
        private void UpdateMessage(string sMsg)
        {
            if (InvokeRequired)
            {
                dlgt_string dlgt = new dlgt_string(this.UpdateMessage);
                this.Invoke(dlgt, new object[] { sMsg });
            }
            else
            {
                this.richTextBox_message.Text = sMsg;
                // Alignment applies only to the selection, so selecting all first centres the
                // whole message.
                this.richTextBox_message.SelectAll();
                this.richTextBox_message.SelectionAlignment = HorizontalAlignment.Center;
                this.richTextBox_message.ForeColor = Color.Black;
                this.richTextBox_message.SelectionColor = Color.Black;
            }
        }

        private void UpdateButtonVisible(Control c,bool isVisible)
        {
            if (this.InvokeRequired)
            {
                dlgt_CtrlBool dlgt = new dlgt_CtrlBool(UpdateButtonVisible);
                this.Invoke(dlgt, new object[] { c, isVisible });
            }
            else
            {
                c.Visible = isVisible;
            }
        }

        private void UpdateProgressBar(int value)
        {
            if (this.InvokeRequired)
            {
                dlgt_Int dlgt = new dlgt_Int(UpdateProgressBar);
                this.Invoke(dlgt, new object[] { value });
            }
            else
            {
                this.progressBar_progress.Value = value;
            }
        }

        /// <summary>
        /// Closing raises FormClosed, which unsubscribes DoWork from the publisher.
        /// </summary>
        private void ppsButton_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion Methods
    }
}
