/*
 * Rebuilds an in-memory table of t_outputBean records from a binary config stream each time
 * loadDataFromBin is called. The old list and t_id map are cleared first, so a reload never
 * appends beside earlier entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_outputContainer {
    List<t_outputBean> list = new List<t_outputBean>();
    Dictionary<int, t_outputBean> map = new Dictionary<int, t_outputBean>();
public List<t_outputBean> getList() {
        return this.list;
    }

public Dictionary<int, t_outputBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_outputBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_outputBean dataBean = new t_outputBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // Dictionary.Add rejects a t_id already present. The resulting exception ends
                    // the loop through the catch, which logs it, and that bean stays in the list
                    // only.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_outputBean).Name + ".bytes");
        }

    }

}
}
