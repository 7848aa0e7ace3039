/*
 * Builds the t_taskBean config table in memory from t_taskBean.bytes. It fills an ordered list and
 * a t_id lookup, and loadDataFromBin rebuilds both whenever it is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_taskContainer {
    List<t_taskBean> list = new List<t_taskBean>();
    Dictionary<int, t_taskBean> map = new Dictionary<int, t_taskBean>();
/// <summary>
/// Returns the live list, not a copy. A later loadDataFromBin clears and refills the very list a
/// caller holds.
/// </summary>
public List<t_taskBean> getList() {
        return this.list;
    }

public Dictionary<int, t_taskBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        // Without a found resource nothing is read, and the error log names the file it looked
        // for.
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_taskBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_taskBean dataBean = new t_taskBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // Each t_id must be unique within the file. A second one raises, which the
                    // catch logs, and the load ends there.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_taskBean).Name + ".bytes");
        }

    }

}
}
