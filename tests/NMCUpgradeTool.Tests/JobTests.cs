using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NMCUpgradeTool.Tests
{
    /// <summary>
    /// The jobs through the main window as Program opens it, with the device stand-in on
    /// 127.0.0.11 and 127.0.0.12 and the range 127.0.0.10 to 127.0.0.13.
    /// </summary>
    public class JobTests : IDisposable
    {
        private readonly NMCDevice.NMCDevice[] devices = { new NMCDevice.NMCDevice("127.0.0.11"), new NMCDevice.NMCDevice("127.0.0.12") };
        private readonly Thread ui;
        private Form1 form;

        public JobTests()
        {
            foreach (NMCDevice.NMCDevice device in devices)
            {
                device.Start();
            }
            // deviceKeys is static and outlives the previous test's form, so it is emptied to
            // match the new form's empty rows.
            DataBuffer.deviceKeys.Clear();
            ManualResetEvent shown = new ManualResetEvent(false);
            // Application.Run gives this thread the message loop that every Invoke from the test
            // thread depends on; WinForms requires the STA state set below.
            ui = new Thread(() =>
            {
                form = new Form1();
                // Shown is raised after Load, so the Monitor is already running when the
                // constructor returns.
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(30000));
        }

        public void Dispose()
        {
            // Close must run on the form's thread; closing the main form ends Application.Run
            // after FormClosing has stopped the Monitor.
            form.Invoke((Action)form.Close);
            ui.Join(30000);
            foreach (NMCDevice.NMCDevice device in devices)
            {
                device.Stop();
            }
            // The Monitor's ThreadBuffer ends within one poll.
            Thread.Sleep(2000);
        }

        [Fact]
        public void SearchAddsTheDevicesAndARepeatRefreshesThem()
        {
            // Four addresses are scanned and two answer, so both labels read 2 the first time; on
            // the repeat both IPs are already keys, so they are refreshed in place and labelAdded
            // reads 0.
            Form dialog = OpenSearchDialog();
            Search(dialog);
            // The dialog's search button is enabled again once the search has ended, so this waits
            // up to 60 s for the finished first pass.
            Assert.True(WaitFor(() => Enabled(dialog, "buttonSearch") && Text(dialog, "labelAdded") == "2", 60));
            Assert.Equal("2", Text(dialog, "labelFound"));
            // Rows() sorts its strings, so the order in which the replies arrive does not matter.
            Assert.Equal(new[] { "127.0.0.11 02:00:7F:00:00:0B 1.0.0", "127.0.0.12 02:00:7F:00:00:0C 1.0.0" }, Rows());

            Search(dialog);
            Assert.True(WaitFor(() => Enabled(dialog, "buttonSearch") && Text(dialog, "labelAdded") == "0", 60));
            Assert.Equal("2", Text(dialog, "labelFound"));
            Assert.Equal(2, Rows().Length);
            Click(dialog, "buttonClose");
        }

        [Fact]
        public void CancelEndsTheSearchAndLeavesTheGrid()
        {
            Form dialog = OpenSearchDialog();
            Search(dialog);
            // Cancel is clicked once both devices are found, without waiting for the search to
            // end.
            Assert.True(WaitFor(() => Text(dialog, "labelFound") == "2", 20));
            Click(dialog, "buttonCancel");
            Assert.True(Enabled(dialog, "buttonSearch"));
            // Complete on the shared SearchData is polled for up to 8 s, then the grid is asserted
            // still empty.
            Assert.True(WaitFor(() => DataBuffer.getSearchData().Complete, 8));
            Assert.Empty(Rows());
            Click(dialog, "buttonClose");
        }

        [Fact]
        public void UpgradeSendsTheFirmwareToTheCheckedDevices()
        {
            Form dialog = OpenSearchDialog();
            Search(dialog);
            Assert.True(WaitFor(() => Enabled(dialog, "buttonSearch") && Rows().Length == 2, 60));
            Click(dialog, "buttonClose");

            string file = Path.GetTempFileName();
            File.WriteAllText(file, "2.0.0\nfirmware\n");
            DataGridView grid = (DataGridView)Find(form, "dataGridViewDevice");
            // Cell values are set on the UI thread; through the binding they are written to the
            // Row objects that the upgrade reads.
            form.Invoke((Action)(() =>
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    row.Cells["Selected"].Value = true;
                    if ((string)row.Cells["IPAddress"].Value == "127.0.0.12")
                    {
                        row.Cells["Password"].Value = "wrong";
                    }
                }
                Find(form, "textBoxFile").Text = file;
            }));
            Click(form, "buttonUpgrade");
            // Click has already run the handler inside Invoke, so setUpdating(true) is done by the
            // time this check runs.
            Assert.False(Enabled(form, "buttonSearch"));

            ProgressBar bar = (ProgressBar)Find(form, "progressBarUpgrade");
            // The upgrade button comes back only when the task ends, so this waits up to 200 s.
            Assert.True(WaitFor(() => Enabled(form, "buttonUpgrade"), 200));
            Assert.Equal(100, (int)form.Invoke((Func<int>)(() => bar.Value)));
            Assert.True(Enabled(form, "buttonSearch") && Enabled(form, "buttonBrowse"));
            Assert.Equal(new[] { "127.0.0.11 2.0.0 ", "127.0.0.12 1.0.0 The remote server returned an error: (401) Unauthorized." },
                Rows("IPAddress", "Version", "Information"));
            File.Delete(file);
        }

        private Form OpenSearchDialog()
        {
            // BeginInvoke is used because the click handler stays inside ShowDialog until the
            // dialog closes; with Invoke the test thread would wait for that and could never reach
            // the dialog.
            form.BeginInvoke((Action)(() => ((Button)Find(form, "buttonSearch")).PerformClick()));
            Form dialog = null;
            // Application.OpenForms is read on the UI thread, because WaitFor runs the condition
            // there; the lambda stores the dialog as it is found.
            Assert.True(WaitFor(() => (dialog = Application.OpenForms.OfType<SearchDialog>().FirstOrDefault()) != null, 10));
            return dialog;
        }

        private void Search(Form dialog)
        {
            dialog.Invoke((Action)(() =>
            {
                // The IPv4 control's Text setter writes to its inner text box, so this is the same
                // as typing the range.
                Find(dialog, "IPv4TextBoxStartIP").Text = "127.0.0.10";
                Find(dialog, "IPv4TextBoxEndIP").Text = "127.0.0.13";
            }));
            Click(dialog, "buttonSearch");
        }

        private string[] Rows(params string[] columns)
        {
            if (columns.Length == 0)
            {
                // With no columns given, each row is compared by IP, MAC and version.
                columns = new[] { "IPAddress", "MacAddress", "Version" };
            }
            DataGridView grid = (DataGridView)Find(form, "dataGridViewDevice");
            return (string[])form.Invoke((Func<string[]>)(() => grid.Rows.Cast<DataGridViewRow>()
                .Select(row => string.Join(" ", columns.Select(c => row.Cells[c].Value)))
                .OrderBy(s => s).ToArray()));
        }

        private static Control Find(Control parent, string name)
        {
            // Controls.Find with true searches all nested controls; Single throws when no control
            // or more than one has that name.
            return parent.Controls.Find(name, true).Single();
        }

        private static void Click(Form owner, string button)
        {
            // PerformClick runs the Click handler at once on the UI thread, and it does nothing
            // for a button that is disabled or hidden.
            owner.Invoke((Action)(() => ((Button)Find(owner, button)).PerformClick()));
        }

        private static bool Enabled(Form owner, string name)
        {
            return (bool)owner.Invoke((Func<bool>)(() => Find(owner, name).Enabled));
        }

        private static string Text(Form owner, string name)
        {
            return (string)owner.Invoke((Func<string>)(() => Find(owner, name).Text.Trim()));
        }

        private bool WaitFor(Func<bool> condition, int seconds)
        {
            // The condition is checked every 250 ms, seconds * 4 times; for example, 60 gives 240
            // checks, about one minute. It runs on the UI thread, so it may read controls
            // directly.
            for (int i = 0; i < seconds * 4; i++)
            {
                if ((bool)form.Invoke(condition))
                {
                    return true;
                }
                Thread.Sleep(250);
            }
            return false;
        }
    }
}
