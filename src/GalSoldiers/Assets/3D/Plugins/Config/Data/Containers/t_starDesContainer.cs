/*
 * Loads the t_starDesBean config rows from a binary resource into a list and a dictionary keyed by
 * t_id. Callers read them through getList and getMap after loadDataFromBin has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_starDesContainer {
    List<t_starDesBean> list = new List<t_starDesBean>();
    /// <summary>
    /// Holds the same bean objects as the list, so a bean looked up by t_id and the one found in
    /// the list are one instance.
    /// </summary>
    Dictionary<int, t_starDesBean> map = new Dictionary<int, t_starDesBean>();
public List<t_starDesBean> getList() {
        return this.list;
    }

public Dictionary<int, t_starDesBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        // A null stream means the resource was not found; the else branch logs it and leaves both
        // collections empty.
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_starDesBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Available is the stream's length minus its position, so an empty file yields no
                // rows at all.
                while (0 != inputFile.Available()) {
                    t_starDesBean dataBean = new t_starDesBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            // Both closes run whether or not a row failed, because the catch above does not
            // rethrow.
            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_starDesBean).Name + ".bytes");
        }

    }

}
}
