/*
 * Reads t_skillEffectBean records from a binary config stream until Available reports no bytes
 * left. They are collected in a list in read order and a dictionary keyed by t_id, and getList and
 * getMap return these same instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_skillEffectContainer {
    List<t_skillEffectBean> list = new List<t_skillEffectBean>();
    Dictionary<int, t_skillEffectBean> map = new Dictionary<int, t_skillEffectBean>();
public List<t_skillEffectBean> getList() {
        return this.list;
    }

public Dictionary<int, t_skillEffectBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_skillEffectBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_skillEffectBean dataBean = new t_skillEffectBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            // Closing happens after the try/catch, so it runs on both a clean load and a logged
            // failure. A missing stream skips this branch entirely, since there is nothing to
            // close.
            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_skillEffectBean).Name + ".bytes");
        }

    }

}
}
