/*
 * The main window keeps one grid row per device, bound to the BindingList rows, and works with
 * DataBuffer.deviceKeys so that index i of each list describes the same device. The search dialog,
 * the file browser and the upgrade start from the buttons on the UI thread, while the Monitor, the
 * search and the UpgradeTask reach the grid, progress bar and buttons through the public methods
 * here. Each public method re-enters itself through Invoke when it is called off the UI thread, so
 * every change to controls or rows happens on the UI thread. The Monitor is started in Form1_Load
 * and stopped in Form1_FormClosing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SearchAPI;

namespace NMCUpgradeTool
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created in Form1_Load rather than in the constructor, and stopped in Form1_FormClosing.
        /// </summary>
        private Monitor monitor = null;

        /// <summary>
        /// One Row per device, in the order of DataBuffer.deviceKeys.
        /// </summary>
        private BindingList<Row> rows = new BindingList<Row>();

        public Form1()
        {
            InitializeComponent();
            // AutoGenerateColumns is false in the designer, so only the seven declared columns
            // show, each reading the Row property named by its DataPropertyName.
            this.dataGridViewDevice.DataSource = rows;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            monitor = new Monitor(this);
            monitor.start();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            monitor.stop();
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks this handler until the dialog ends, so the Enabled reset below
            // runs only after the dialog has closed.
            new SearchDialog().ShowDialog(this);
            // Mono leaves the owner disabled when a modal dialog ends by Dispose, as SearchDialog's
            // Close button does.
            this.Enabled = true;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // On Cancel the earlier path in the text box is kept.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.textBoxFile.Text = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// Starts one UpgradeTask for the checked rows with the chosen firmware file.
        /// </summary>
        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
            string filePath = this.textBoxFile.Text;
            // An empty box and a path that does not exist both fail File.Exists, so both get this
            // message.
            if (!File.Exists(filePath))
            {
                MessageBox.Show("Please choose a firmware file.");
                return;
            }

            // A tick in a checkbox cell is only a pending edit until it is committed; EndEdit
            // writes it to Row.Selected so the box just clicked is counted.
            this.dataGridViewDevice.EndEdit();
            // The Row objects themselves are collected, so UpdateVersion and UpdateInformation can
            // find them later with rows.IndexOf.
            ArrayList devices = new ArrayList();
            foreach (Row row in rows)
            {
                if (row.Selected)
                {
                    devices.Add(row);
                }
            }
            if (devices.Count == 0)
            {
                MessageBox.Show("Please check the devices to upgrade.");
                return;
            }

            // The controls are disabled before the task starts, so a second click cannot start
            // another upgrade; they are enabled again only by a later setUpdating(false).
            setUpdating(true);
            (new UpgradeTask(this, devices, Path.GetFileName(filePath), filePath)).start();
        }

        private delegate void UpdateDataGridCallback(int idx, Device dev);
        /// <summary>
        /// DeviceImpl calls this from the search thread. idx is the row of dev.Ip in
        /// DataBuffer.deviceKeys; at -1 a new row and key are appended and counted as added.
        /// </summary>
        public void UpdateDataGrid(int idx, Device dev)
        {
            // Invoke runs this same method again on the UI thread, where InvokeRequired is false,
            // and it blocks the search thread until the row is written.
            if (this.dataGridViewDevice.InvokeRequired)
            {
                UpdateDataGridCallback d = new UpdateDataGridCallback(UpdateDataGrid);
                this.Invoke(d, new object[] { idx, dev });
            }
            else if (idx == -1)
            {
                Row row = new Row();
                row.IPAddress = dev.Ip;
                row.MacAddress = dev.MacAddr;
                row.Version = dev.Version;
                row.Account = dev.Account;
                row.Password = dev.Password;
                rows.Add(row);
                DataBuffer.deviceKeys.Add(dev.Ip);
                DataBuffer.getSearchData().DeviceAdd++;
            }
            else
            {
                // A known device only gets its MAC and version refreshed; ResetItem raises
                // ListChanged for the row so the grid reads the new values.
                rows[idx].MacAddress = dev.MacAddr;
                rows[idx].Version = dev.Version;
                rows.ResetItem(idx);
            }
        }

        private delegate void SetProgressBarValueCallback(int value);
        public void setProgressBarValue(int value)
        {
            if (this.progressBarUpgrade.InvokeRequired)
            {
                SetProgressBarValueCallback d = new SetProgressBarValueCallback(setProgressBarValue);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                // With the designer's default range, the value must lie within 0 to 100, or
                // ProgressBar throws ArgumentOutOfRangeException.
                this.progressBarUpgrade.Value = value;
            }
        }

        private delegate void SetUpdatingCallback(bool updating);
        /// <summary>
        /// While updating, searching, browsing and a second upgrade are disabled.
        /// </summary>
        public void setUpdating(bool updating)
        {
            // Any control of this form gives the same answer here, because all of them belong to
            // the UI thread.
            if (this.buttonUpgrade.InvokeRequired)
            {
                SetUpdatingCallback d = new SetUpdatingCallback(setUpdating);
                this.Invoke(d, new object[] { updating });
            }
            else
            {
                // The grid stays enabled, so the checkboxes and credentials can still be edited
                // while the task runs.
                this.buttonSearch.Enabled = !updating;
                this.buttonBrowse.Enabled = !updating;
                this.textBoxFile.Enabled = !updating;
                this.buttonUpgrade.Enabled = !updating;
            }
        }

        private delegate void UpdateRowCallback(Row dev, string value);
        public void UpdateVersion(Row dev, string version)
        {
            if (this.dataGridViewDevice.InvokeRequired)
            {
                UpdateRowCallback d = new UpdateRowCallback(UpdateVersion);
                this.Invoke(d, new object[] { dev, version });
            }
            else
            {
                // dev must be a Row held in rows; its index is found again on each call, so the
                // row is redrawn wherever it now sits.
                dev.Version = version;
                rows.ResetItem(rows.IndexOf(dev));
            }
        }

        public void UpdateInformation(Row dev, string information)
        {
            if (this.dataGridViewDevice.InvokeRequired)
            {
                UpdateRowCallback d = new UpdateRowCallback(UpdateInformation);
                this.Invoke(d, new object[] { dev, information });
            }
            else
            {
                // Information has a read-only column, so this method is the only way the text in
                // it changes.
                dev.Information = information;
                rows.ResetItem(rows.IndexOf(dev));
            }
        }
    }
}
