/*
 * Fills a table of t_unionBean config rows from a binary resource, kept both as a list in file
 * order and as a dictionary keyed by t_id. The rows are available only after loadDataFromBin has
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_unionContainer {
    List<t_unionBean> list = new List<t_unionBean>();
    Dictionary<int, t_unionBean> map = new Dictionary<int, t_unionBean>();
public List<t_unionBean> getList() {
        return this.list;
    }

/// <summary>
/// Returns the same dictionary every time, and a reload empties and refills it in place.
/// </summary>
public Dictionary<int, t_unionBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_unionBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Rows have no count or separator; the loop relies on every row reading exactly
                // its own bytes.
                while (0 != inputFile.Available()) {
                    t_unionBean dataBean = new t_unionBean();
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
            // Reached only when the resource lookup returns null. Nothing is read and the previous
            // rows are already cleared.
            Logger.err("找不到配置数据：" + typeof(t_unionBean).Name + ".bytes");
        }

    }

}
}
