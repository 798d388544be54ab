/*
 * Reports progress on a 100 ms repeating timer. The owner stores a description and percentage,
 * subscribes to SendShowPercentageRequest, and brackets its work with StartConstantWork and
 * StopConstantWork. In between, the event keeps firing with whatever values were last stored.
 */
using System.Timers;

namespace LogExtraction
{
    public class ShowProgress
    {
        private Timer myTimer;

        public ShowProgress()
        {
            percentage = 0;
            sDescription = "";
            myTimer = new Timer(100);
            myTimer.Elapsed += new ElapsedEventHandler(UpdateProgressPercentage);
            myTimer.AutoReset = true;
        }

        // present to external owner
        public event Delegate_ShowPercentage SendShowPercentageRequest;
        public string sDescription { get; set; }
        public void SetDescription(string s)
        {
            sDescription = s;
        } 
        public int percentage { get; set; }
        public void UpdateProgressPercentage(object source, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread for each timer tick; with no subscriber the tick does
            // nothing.
            if(SendShowPercentageRequest != null)
                SendShowPercentageRequest(sDescription, percentage);
        }

        public void StartConstantWork()
        {
            myTimer.Start();
        }

        public void StopConstantWork()
        {
            myTimer.Stop();
        }

        public delegate void Delegate_ShowPercentage(string s, int i);
    }
}
