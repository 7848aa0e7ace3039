/*
 * Fills a list and a map keyed by t_id with t_newbie_stepBean records. The records are parsed from
 * a bytes stream that the ConfLoader singleton looks up by the bean type's name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_newbie_stepContainer {
    List<t_newbie_stepBean> list = new List<t_newbie_stepBean>();
    Dictionary<int, t_newbie_stepBean> map = new Dictionary<int, t_newbie_stepBean>();
public List<t_newbie_stepBean> getList() {
        return this.list;
    }

public Dictionary<int, t_newbie_stepBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        // Clearing first makes a second call reload from scratch instead of appending, so earlier
        // beans never linger beside new ones.
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_newbie_stepBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_newbie_stepBean dataBean = new t_newbie_stepBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            // When no stream is found the error is only logged. After the clears above, both
            // collections remain empty rather than keeping older data.
            Logger.err("找不到配置数据：" + typeof(t_newbie_stepBean).Name + ".bytes");
        }

    }

}
}
