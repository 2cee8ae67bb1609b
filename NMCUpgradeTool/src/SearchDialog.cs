/*
 * Runs the device search dialog and shows its progress. Clicking Search validates the start and
 * end IPs, resets the SearchData taken from DataBuffer, marks it running and starts a
 * SearchThread. That thread polls the object every second and calls updateGui. SearchImpl is what
 * the search library writes into: it copies counts, percent and completion flags onto the search
 * data it also takes from DataBuffer.getSearchData, and it reports Cancel back to the search.
 * While a search runs, the IP boxes, Search, Close and the window's system-menu close item are
 * disabled and only Cancel stays enabled.
 */
using System;
using System.Windows.Forms;
using IPv4TextBox;
using SearchAPI;
using Common;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;

namespace NMCUpgradeTool
{
    public partial class SearchDialog : Form
    {
        /// <summary>
        /// Taken from DataBuffer when the dialog is created; SearchThread and cancelSearch read and
        /// write this object's Running, Cancel and counters.
        /// </summary>
        private SearchData searchData = DataBuffer.getSearchData();
        /// <summary>
        /// Win32 system-menu command and item flags handed to EnableMenuItem by EnableCloseButton
        /// and DisableCloseButton.
        /// </summary>
        internal const int SC_CLOSE = 0xF060;
        internal const int MF_GRAYED = 0x00000001;
        internal const int MF_ENABLED = 0x00000000;
        internal const int MF_DISABLED = 0x00000002;
        public SearchDialog()
        {
            InitializeComponent();
            // Prefills the IP range from the host address, so it must run after
            // InitializeComponent has created the text boxes.
            initIPv4TextBox();
        }

        public SearchData getSearchData()
        {
            return searchData;
        }

        /// <summary>
        /// Called from the SearchThread worker and from cancelSearch. A cancelled or stopped search
        /// returns the dialog to idle; otherwise the bar shows IpPercent. The Added and Found
        /// counters are written in both cases.
        /// </summary>
        public void updateGui()
        {
            if (searchData.Cancel || searchData.Running == false)
            {
                setSearching(false);
            }
            else
            {
                UpdateProgressBarSearch(searchData.IpPercent);
                setSearching(true);
            }
            UpdateLabelAdded(searchData.DeviceAdd.ToString());
            UpdateLabelFound(searchData.DeviceNum.ToString());
        }

        /// <summary>
        /// Each Update helper re-invokes itself on the UI thread through Invoke when called from a
        /// worker, since WinForms controls may only be touched on the thread that created them.
        /// </summary>
        private delegate void UpdateLabelAddedCallback(string value);
        private void UpdateLabelAdded(string value)
        {
            if (this.labelAdded.InvokeRequired)
            {
                UpdateLabelAddedCallback d = new UpdateLabelAddedCallback(UpdateLabelAdded);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                this.labelAdded.Text = value;
            }
        }

        private delegate void UpdateLabelFoundCallback(string value);
        private void UpdateLabelFound(string value)
        {
            if (this.labelFound.InvokeRequired)
            {
                UpdateLabelFoundCallback d = new UpdateLabelFoundCallback(UpdateLabelFound);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                this.labelFound.Text = value;
            }
        }

        private delegate void UpdateProgressBarSearchCallback(int value);
        private void UpdateProgressBarSearch(int value)
        {
            if (this.progressBarSearch.InvokeRequired)
            {
                UpdateProgressBarSearchCallback d = new UpdateProgressBarSearchCallback(UpdateProgressBarSearch);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                // ProgressBar.Value throws outside Minimum..Maximum, which the designer leaves at
                // the default 0..100, so IpPercent has to stay in that range.
                this.progressBarSearch.Value = value;
            }
        }

        public void fireSearchCompleted()
        {
            this.setSearching(false);
        }

        private bool searching = false;
        /// <summary>
        /// Returns early when the state is unchanged, so the once-a-second updateGui calls don't
        /// re-toggle controls. enabled is the inverse of searching: setSearching(true) disables the
        /// inputs and Close and enables Cancel.
        /// </summary>
        private void setSearching(bool searching)
        {
            if (this.searching == searching)
            {
                return;
            }
            this.searching = searching;
            bool enabled = true;
            if (this.searching == true)
            {
                enabled = false;
            }
            ThreadSafeUpdateControl(enabled);
            ThreadSafeUpdateProgressBarVisible(searching);
            this.enableClose = enabled;
        }

        private delegate void ThreadSafeUpdateControlCallback(bool enabled);
        /// <summary>
        /// Cancel is always the opposite of the other controls, and the system-menu close item
        /// follows the Close button.
        /// </summary>
        private void ThreadSafeUpdateControl(bool enabled)
        {
            if (buttonCancel.InvokeRequired)
            {
                ThreadSafeUpdateControlCallback d = new ThreadSafeUpdateControlCallback(ThreadSafeUpdateControl);
                this.Invoke(d, new object[] { enabled });
            }
            else
            {
                this.IPv4TextBoxStartIP.Enabled = enabled;
                this.IPv4TextBoxEndIP.Enabled = enabled;
                this.buttonSearch.Enabled = enabled;
                this.buttonCancel.Enabled = !enabled;
                this.buttonClose.Enabled = enabled;
                if (enabled)
                    EnableCloseButton();
                else
                    DisableCloseButton();
            }
        }

        private delegate void ThreadSafeUpdateProgressBarVisibleCallback(bool searching);
        private void ThreadSafeUpdateProgressBarVisible(bool searching)
        {
            if (progressBarSearch.InvokeRequired)
            {
                ThreadSafeUpdateProgressBarVisibleCallback d = new ThreadSafeUpdateProgressBarVisibleCallback(ThreadSafeUpdateProgressBarVisible);
                this.Invoke(d, new object[] { searching });
            }
            else
            {
                // Skips the update when visibility already matches; when hiding, the bar is reset
                // to 0 so the next search starts empty.
                if (searching == this.progressBarSearch.Visible)
                {
                    return;
                }
                if (false == searching)
                {
                    this.progressBarSearch.Value = 0;
                }
                this.progressBarSearch.Visible = searching;
            }
        }

        private void SearchDialog_Load(object sender, EventArgs e)
        {

        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Close is disabled during a search, so this disposal only happens while the dialog is
            // idle.
            this.Dispose();
        }

        private void initIPv4TextBox()
        {
            IPAddress[] addrs = Dns.GetHostAddresses(Dns.GetHostName());

            foreach (IPAddress addr in addrs)
            {
                if (addr.AddressFamily == AddressFamily.InterNetwork)
                {
                    byte[] bts = addr.GetAddressBytes();
                    bts[bts.Length - 1] = 1;
                    this.IPv4TextBoxStartIP.Value = new IPAddress(bts);
                    bts[bts.Length - 1] = 255;
                    this.IPv4TextBoxEndIP.Value = new IPAddress(bts);
                    return;
                }
                else
                {
                    continue;
                }
            }
        }

        /* check the start and end IP at first
         * prepare search data before search
         */
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // A second click while a search is running is ignored.
            if (searching == true)
            {
                return;
            }

            if (!validData())
            {
                return;
            }

            // clear wipes the previous run's counters before the new range and flags are set.
            // Running must be true before the thread starts, or its first loop check would end the
            // poll at once.
            searchData.clear();
            fillSearchData();

            searchData.Cancel = false;
            searchData.Complete = false;
            searchData.Running = true;

            try
            {
                this.setSearching(true);
                (new SearchThread(this)).start();
            }
            catch (Exception)
            {
                // If the search thread fails to start, the shared data is marked cancelled.
                searchData.Cancel = true;
            }
        }

        /// <summary>
        /// Both addresses must pass NetTool.validIP, and RangeIPv4 must count at least one address
        /// between them. On failure a message is shown, focus moves to the offending box and
        /// searchData is left untouched.
        /// </summary>
        private bool validData()
        {
            string startip = this.IPv4TextBoxStartIP.Text;
            string endip = this.IPv4TextBoxEndIP.Text;

            if (!NetTool.validIP(startip))
            {
                MessageBox.Show("IP address is invalid.");
                this.IPv4TextBoxStartIP.Focus();
                return false;
            }

            if (!NetTool.validIP(endip))
            {
                MessageBox.Show("IP address is invalid.");
                this.IPv4TextBoxEndIP.Focus();
                return false;
            }

            RangeIPv4 ripv4 = new RangeIPv4(startip, endip);
            if (ripv4.getIpCount() == 0)
            {
                MessageBox.Show("Invalid IP Address range.");
                this.IPv4TextBoxStartIP.Focus();
                return false;
            }

            return true;
        }

        private void fillSearchData()
        {
            searchData.StartIP = this.IPv4TextBoxStartIP.Text;
            searchData.EndIP = this.IPv4TextBoxEndIP.Text;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            cancelSearch();
        }

        /// <summary>
        /// Flags the search as stopped, then blocks the calling thread for 1.5 seconds before
        /// redrawing; from the Cancel button that is the UI thread.
        /// </summary>
        public void cancelSearch()
        {
            this.searchData.Running = false;
            this.searchData.Cancel = true;
            Thread.Sleep(1500);
            updateGui();
        }

        private bool enableClose = true;

        [DllImport("user32.dll")]
        private static extern int EnableMenuItem(IntPtr hMenu, int uIDEnableItem, int uEnable);

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// Both close helpers act on the window's system menu, not on buttonClose;
        /// ThreadSafeUpdateControl calls them on the UI thread, where this.Handle is used.
        /// </summary>
        public void EnableCloseButton()
        {
            IntPtr hMenu = GetSystemMenu(this.Handle, false);
            EnableMenuItem(hMenu, SC_CLOSE, MF_ENABLED);
        }

        public void DisableCloseButton()
        {
            IntPtr hMenu = GetSystemMenu(this.Handle, false);
            EnableMenuItem(hMenu, SC_CLOSE, MF_GRAYED);
        }

    }

    /* search progress thread
     * polls the search state and refreshes the dialog
     */
    class SearchThread : BaseThread
    {
        private SearchDialog dlg = null;
        private SearchData searchData = null;

        public SearchThread(SearchDialog dlg)
        {
            this.dlg = dlg;
            this.searchData = dlg.getSearchData();
            // Hands the dialog's search data to DataBuffer.saveSearchData before the thread runs.
            DataBuffer.saveSearchData(searchData);
        }

        /// <summary>
        /// Polls once a second until Cancel is set or Running is cleared, then waits two seconds
        /// before a final updateGui and fireSearchCompleted, which returns the dialog to idle. If
        /// an exception occurs, the search is cancelled and those two calls still run.
        /// </summary>
        public override void run()
        {
            try
            {
                while (true)
                {
                    if (this.searchData.Cancel || this.searchData.Running == false)
                    {
                        Thread.Sleep(2000);
                        break;
                    }
                    updateGui();
                    Thread.Sleep(1000);
                }
            }
            catch (Exception e)
            {
                this.dlg.cancelSearch();
                Console.WriteLine("SearchThread run error : " + e.Message);
            }
            updateGui();
            dlg.fireSearchCompleted();
        }

        private void updateGui()
        {
            this.dlg.updateGui();
        }
    }

    /// <summary>
    /// This is the SearchAPI side of the dialog. Progress, counts and completion flags written by
    /// the search are copied into searchData, and Cancel flows back through readCancel.
    /// </summary>
    class SearchImpl : ISearch
    {
        private SearchData searchData = DataBuffer.getSearchData();

        /// <summary>
        /// Fills the caller's object from DataBuffer's current search data, which carries the range
        /// and flags set by the dialog.
        /// </summary>
        override public void readSearchData(SearchData sdata)
        {
            sdata.copy(DataBuffer.getSearchData());
        }

        override public void readCancel(SearchData sdata)
        {
            // This is how a click on Cancel in the dialog reaches the running search.
            sdata.Cancel = searchData.Cancel;
        }

        override public bool writeSearchData(SearchData sdata)
        {
            return true;
        }

        override public void writeCancel(bool cancel)
        {

        }

        /// <summary>
        /// Once Running is false or Cancel is true here, SearchThread leaves its loop on its next
        /// poll.
        /// </summary>
        override public void writeComplete(SearchData sdata)
        {
            searchData.Complete = sdata.Complete;
            searchData.Cancel = sdata.Cancel;
            searchData.Running = sdata.Running;
        }

        /// <summary>
        /// IpPercent drives the dialog's progress bar through updateGui.
        /// </summary>
        override public void writeSendMes(SearchData sdata)
        {
            searchData.IpPercent = sdata.IpPercent;
            searchData.IpNum = sdata.IpNum;
        }

        /// <summary>
        /// DeviceNum is what the dialog shows as the Found count.
        /// </summary>
        override public void writeReceiveMes(SearchData sdata)
        {
            searchData.DeviceNum = sdata.DeviceNum;
        }
    }
}
