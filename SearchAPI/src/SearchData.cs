/*
 * Shared state of one search: the IP range, progress counts and the Cancel, Complete and Running
 * flags. clear resets everything to an idle state, copy takes every field from another instance,
 * and complete marks a search finished without touching the counts. validIP checks both ends of
 * the range with NetTool, so an empty or malformed address makes it return false.
 */
using Common;

namespace SearchAPI {
    public class SearchData {
        public string StartIP { get; set; }
        public string EndIP { get; set; }

        /// <summary>
        /// Running中，UDP已发送的IP数量
        /// </summary>
        public int IpNum { get; set; }

        /// <summary>
        /// Running中，IP数量百分比，超过100, 则显示100%
        /// </summary>
        public int IpPercent { get; set; }

        /// <summary>
        /// Running中，共搜索到所有的设备数量
        /// </summary>
        public int DeviceNum { get; set; }

        /// <summary>
        /// Running中，共增加的设备数量
        /// </summary>
        public int DeviceAdd { get; set; }

        /// <summary>
        /// Running中，状态设置
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// pc_client写，dvr_wfx或pnp_wfx根据此字段判断是否取消搜索
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// pc_client根据此字段判断搜索完成
        /// </summary>
        public bool Complete { get; set; }

        /// <summary>
        /// pc_client根据此字段知道显示清除或者隐藏对话框
        /// 如果事running==false, 并且这些值都为0，表示搜索设备没有运行
        /// </summary>
        public bool Running { get; set; }

        public void clear() {
            StartIP = "";
            EndIP = "";
            IpNum = 0;
            IpPercent = 0;
            DeviceNum = 0;
            DeviceAdd = 0;
            Status = 0;
            // Cancel and Complete start out true, so an idle state reads as a finished, cancelled
            // search; a new request must bring in Cancel false.
            Cancel = true;
            Complete = true;
            Running = false;
        }

        public void copy(SearchData sdata) {
            StartIP = sdata.StartIP;
            EndIP = sdata.EndIP;
            IpNum = sdata.IpNum;
            IpPercent = sdata.IpPercent;
            DeviceNum = sdata.DeviceNum;
            DeviceAdd = sdata.DeviceAdd;
            Status = sdata.Status;
            Cancel = sdata.Cancel;
            Complete = sdata.Complete;
            Running = sdata.Running;
        }

        /// <summary>
        /// Leaves the IP range and counts as they were, so the final progress values stay readable
        /// after the search ends.
        /// </summary>
        public void complete() {
            Cancel = true;
            Complete = true;
            Running = false;
        }

        public bool validIP() {
            if (!NetTool.validIP(StartIP)) {
                return false;
            }
            if (!NetTool.validIP(EndIP)) {
                return false;
            }
            return true;
        }
    }
}
