/*
 * A WebBrowser that reports load progress through WebStatus and WebStatusChanged and stops pages
 * that load too slowly. Each navigation sets Loading and starts a timer. Whichever comes first,
 * document completion (Success) or the timer firing (Timeout), disposes the shared timer field and
 * sets it to null.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
    public class PPSWebBrowser : WebBrowser
    {
        public PPSWebBrowser() {
        }

        /// <summary>显示HTML文件</summary>
        /// <param name="fileName">HTML文件路径</param>
        public void NavigateFile(string fileName) {
            // A missing file sets NoUrl and skips navigation, so no timer starts.
            if (!File.Exists(fileName)) {
                this.WebStatus = WebStatus.NoUrl;
                return;
            }

            this.Navigate(fileName);
        }

        protected override void OnNavigating(WebBrowserNavigatingEventArgs e) {
            this.WebStatus = WebStatus.Loading;
            this.TimeoutOpen();

            base.OnNavigating(e);
        }

        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e) {
            this.TimeoutClose();
            base.OnDocumentCompleted(e);

            // Only Loading becomes Success, so a Timeout already set is kept if the document
            // completes afterwards.
            if (this.WebStatus == WebStatus.Loading) {
                this.WebStatus = WebStatus.Success;
            }
        }

        private int timeout = 30000;
        public int Timeout {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>页面加载超时及超时计时器[开启]</summary>
        /// <remarks>如设置超时时间为0则不计时间</remarks>
        private void TimeoutOpen() {
            // A Timeout of zero or less disables the countdown.
            if (this.timeout <= 0) return;
            // Disposing any running timer first makes each navigation restart the countdown.
            this.TimeoutClose();
            this.timer = new System.Threading.Timer(new TimerCallback(TimeoutProcess), null, this.timeout, this.timeout);
        }

        /// <summary>页面加载超时及超时计时器[关闭]</summary>
        private void TimeoutClose() {
            if (this.timer != null) {
                this.timer.Dispose();
                this.timer = null;
            }
        }

        /// <summary>超时处理</summary>
        private void TimeoutProcess(object obj) {
            // The timer callback runs off the UI thread, so it reposts itself to the control's
            // thread before touching the browser.
            if (this.InvokeRequired) {
                this.BeginInvoke(new TimerCallback(TimeoutProcess), obj);
                return;
            }
            // A null timer means the document completed after this callback was queued, so the
            // stale tick is ignored.
            if (this.timer == null) return;
            this.TimeoutClose();
            this.Stop();
            this.WebStatus = WebStatus.Timeout;
        }

        private System.Threading.Timer timer;
        private WebStatus webStatus;

        public WebStatus WebStatus {
            get { return webStatus; }
            protected set {
                // The event is raised only when the status actually changes.
                if (webStatus != value) {
                    webStatus = value;
                    OnWebStatusChanged(EventArgs.Empty);
                }
            }
        }

        protected virtual void OnWebStatusChanged(EventArgs e) {
            if (WebStatusChanged != null)
                WebStatusChanged(this, e);
        }

        public event EventHandler WebStatusChanged;
    }
}
