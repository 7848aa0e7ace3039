/*
 * Fills the t_iconListBean table from its binary config asset. Each decoded record is appended to
 * a list in file order and indexed by t_id in a dictionary. Callers get the live collections from
 * getList and getMap after calling loadDataFromBin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_iconListContainer {
    List<t_iconListBean> list = new List<t_iconListBean>();
    Dictionary<int, t_iconListBean> map = new Dictionary<int, t_iconListBean>();
public List<t_iconListBean> getList() {
        return this.list;
    }

public Dictionary<int, t_iconListBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_iconListBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Each pass reads one whole record, and the loop stops when the reader reports
                // nothing left. LoadData has to consume exactly one record's bytes for the next
                // pass to line up.
                while (0 != inputFile.Available()) {
                    t_iconListBean dataBean = new t_iconListBean();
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
            Logger.err("找不到配置数据：" + typeof(t_iconListBean).Name + ".bytes");
        }

    }

}
}
