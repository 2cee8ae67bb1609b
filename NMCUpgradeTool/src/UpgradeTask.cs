/*
 * Runs a firmware upgrade across the selected rows. It starts one UpgradeThread per Row, then
 * polls their running flags and sets the form's progress bar from the share that has finished.
 * When every thread is done or the polls run out, the bar is set to 100 and the form leaves
 * updating mode.
 */
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using SearchAPI;

namespace NMCUpgradeTool
{
    class UpgradeTask : BaseThread
    {
        private Form1 form = null;
        private string fileName = null;
        private string filePath = null;
        private ArrayList devices = null;

        public UpgradeTask(Form1 form, ArrayList devices, string fileName, string filePath)
        {
            this.form = form;
            this.filePath = filePath;
            this.fileName = fileName;
            this.devices = devices;
        }

        public override void run()
        {
            ArrayList threadInfos = new ArrayList();
            foreach (Row dev in this.devices)
            {
                UpgradeThread thr = new UpgradeThread(dev, form, fileName, filePath);
                thr.start();
                threadInfos.Add(thr);
            }

            int sum = devices.Count;
            // At most 100 polls six seconds apart, about ten minutes; after that the task finishes
            // even if threads are still running.
            for (int poll = 0; poll < 100; poll++)
            {
                int threadcnt = 0;
                foreach (UpgradeThread thrInfo in threadInfos)
                {
                    if (thrInfo.getRunning() == false)
                    {
                        threadcnt++;
                    }
                }
                // The finished share as a percent, never allowed to fall below the poll count: 1
                // of 4 done on poll 30 gives 25, which is raised to 30.
                int i = threadcnt * 100 / sum;
                if (i < poll)
                {
                    // keep the bar advancing by at least one step per poll
                    i = poll;
                }
                form.setProgressBarValue(i);
                if (threadcnt == sum)
                {
                    break;
                }
                Thread.Sleep(6000);
            }
            form.setProgressBarValue(100);
            Thread.Sleep(1000);
            form.setUpdating(false);
        }
    }
}
